/*
 * Tests mail sending against a local SMTP server that each test starts for itself. Send fixes the
 * sender, subject and body and passes that server's port, so each test varies only recipients and
 * attachment paths, written as ';'-separated strings. One test writes two temporary files and
 * checks what arrives; the other checks for a false result and no delivery.
 */
using System.IO;
using System.Linq;
using netDumbster.smtp;
using SELVODEX.NetMail;
using Xunit;

public class MailTests
{
    private static bool Send(SimpleSmtpServer server, string toAddresses, string attatchFiles)
    {
        return new MailService().SendMail("localhost", server.Configuration.Port, false, "", "", "from@example.com", "Sender",
            toAddresses, "Report", "See attached.", false, attatchFiles);
    }

    [Fact]
    public void SendMail_DeliversToEveryRecipientWithEveryAttachment()
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        string a = Path.Combine(dir, "a.txt"), b = Path.Combine(dir, "b.csv");
        File.WriteAllText(a, "first");
        File.WriteAllText(b, "1,2");
        using SimpleSmtpServer server = SimpleSmtpServer.Start();

        Assert.True(Send(server, "one@example.com;two@example.com", a + ";" + b));

        // Assert.Single means both recipients must arrive on one message, not two separate ones.
        SmtpMessage mail = Assert.Single(server.ReceivedEmail);
        Assert.Equal(new[] { "one@example.com", "two@example.com" }, mail.ToAddresses.Select(t => t.Address));
        Assert.Equal("Report", mail.Subject);
        Assert.Contains(mail.MessageParts, p => p.HeaderData.Contains("a.txt"));
        Assert.Contains(mail.MessageParts, p => p.HeaderData.Contains("b.csv"));
        Assert.Equal(5, new MailService().iadd(2, 3));
        Directory.Delete(dir, true);
    }

    [Fact]
    public void SendMail_WithNoRecipientsOrAMissingAttachment_ReturnsFalseAndSendsNothing()
    {
        using SimpleSmtpServer server = SimpleSmtpServer.Start();

        Assert.False(Send(server, "", ""));
        Assert.False(Send(server, "one@example.com", Path.Combine(Path.GetTempPath(), "no-such-file.txt")));
        // Both failing calls share one server, so zero counts both.
        Assert.Equal(0, server.ReceivedEmailCount);
    }
}
