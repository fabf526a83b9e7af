using System;
using SELVODEX.LibDictSeg;
using SELVODEX.NetMail;

// Does the COM caller's part: `seg TEXT`, or `mail HOST PORT FROM TO SUBJECT BODY [FILES]`.
class Program
{
    static void Main(string[] args)
    {
        if (args[0] == "seg")
        {
            Console.WriteLine(new DictSegService().DoSegment(args[1]));
        }
        else if (args[0] == "mail")
        {
            string files = args.Length > 7 ? args[7] : "";
            Console.WriteLine(new MailService().SendMail(args[1], int.Parse(args[2]), false, "", "", args[3], "", args[4], args[5], args[6], false, files));
        }
    }
}
