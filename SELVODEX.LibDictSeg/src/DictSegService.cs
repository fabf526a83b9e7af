/*
 * Exposes a dictionary-based word segmenter to COM clients through one interface. Each new service
 * instance configures and reloads a single shared static segmenter under a shared mutex. DoSegment
 * runs that segmenter under the same mutex, then joins the distinct trimmed tokens longer than one
 * character with single spaces.
 */
namespace SELVODEX.LibDictSeg
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Collections.Generic;
    using System.Text;
    using KTDictSeg;
    using KTDictSeg.Segment;

    /// <summary>
    /// The fixed GUID and DispIds give COM and late-bound callers stable identifiers for this
    /// interface and its methods.
    /// </summary>
    [Guid("76C88DB1-FAF7-4d31-B83D-F6A4709B06A7")]
    public interface DictSegInterface
    {
        [DispId(1)]
        int iadd(int a, int b);

        [DispId(2)]
        string DoSegment(string s);
    }


    [Guid("3C7AF71D-8B43-46e0-B05E-FC630F5CEE14")]
    [ClassInterface(ClassInterfaceType.None)]
    public class DictSegService : DictSegInterface
    {

         public static CSimpleDictSeg m_SimpleDictSeg = new CSimpleDictSeg();
         static Mutex mutex = new Mutex();

        public DictSegService()
        {
            // Every new instance resets and reloads the one static segmenter, so all callers share
            // these settings and the latest load; the mutex keeps that from racing DoSegment.
            mutex.WaitOne();
            try
            {
                // The segmenter's dictionary path is the application's base directory rather than
                // the caller's working directory.
                m_SimpleDictSeg.DictPath =  AppDomain.CurrentDomain.BaseDirectory;
                m_SimpleDictSeg.FreqFirst = false;
                m_SimpleDictSeg.AutoStudy = false;
                m_SimpleDictSeg.FilterStopWords = true;
                m_SimpleDictSeg.MatchName = false;

                m_SimpleDictSeg.LoadDict();
            }
            finally
            {
                mutex.ReleaseMutex();
            }
        }


        #region DictSegInterface Members               
                     
                
        public string DoSegment(string s)
        {
            try
            {
                mutex.WaitOne();
                List<string> tokens = m_SimpleDictSeg.Segment(s);


                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < tokens.Count; i++)
                {
                    string t = tokens[i].Trim();

                    // Single-character tokens are dropped. The duplicate scan checks every earlier
                    // token, trimmed, so the tokens "ab", " x", "ab ", "cd" yield "ab cd".
                    if (t.Length > 1)
                    {
                        bool isDuplicate = false;
                        for (int j = 0; j < i; j++)
                        {
                            if (t == tokens[j].Trim())
                            {
                                isDuplicate = true;
                                break;
                            }
                        }
                        if (!isDuplicate)
                        {
                            sb.AppendFormat("{0} ", t);
                        }
                        
                    }
                }

                // The final Trim removes the trailing space left by the last appended token.
                return sb.ToString().Trim();
            }
            catch (Exception )
            {             
                // Any failure yields an empty string instead of an exception, so callers cannot
                // tell it apart from input that kept no tokens.
                return "";
            }
            finally
            {
                mutex.ReleaseMutex();
            }

        }

        public int iadd(int a, int b)
        {
            // Overflow wraps silently, because this addition runs in C#'s default unchecked
            // context.
            return a + b;
        }
        #endregion
    }

   
}
