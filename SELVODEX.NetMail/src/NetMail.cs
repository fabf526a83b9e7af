/*
 * Lets COM clients send mail through SMTP, with MailService exposing only the MailInterface
 * members under fixed GUIDs and dispatch IDs. SendMail decodes the packed recipient and attachment
 * strings, builds the message with file attachments, and sends it. Any failure is logged and
 * returned as false rather than thrown.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Net;
using System.Net.Mail;
using System.IO;
using SELVODEX.Common;

namespace SELVODEX.NetMail
{
	[Guid("087158A2-271C-4e4f-88DE-595C364495B0")]
	public interface MailInterface
	{
		[DispId(1)]
		int iadd(int a, int b);
		[DispId(2)]
		bool SendMail(string host, int port, bool enableSsl, string userName, string password, string fromAddress, string displayName, string toAddresses, string subject, string body, bool sendAsHtml, string attatchFiles);	

	}

	/// <summary>
	/// With ClassInterfaceType.None, COM sees only MailInterface members, so a new public method
	/// must also be declared on the interface.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("A0D36288-DBEB-42d5-9B36-40EF2B2D6508")]
	public class MailService: MailInterface
	{
		public MailService() { }

		public int iadd(int a, int b)
		{
			return a + b;
		}
			        
		public bool SendMail(string host, int port, bool enableSsl, string userName, string password, string fromAddress, string displayName, string toAddresses, string subject, string body, bool sendAsHtml, string attatchFiles) {
			string[] toArr = null;
			string[] fileArr = null;
			Attachment[] attachments = null;
			bool isSend = false;
			try {
				

				toArr = CommonGlobals.DecodeStrings(toAddresses); 
				// A null fileArr means no attachments, while toArr is indexed without a check.
				fileArr = CommonGlobals.DecodeStrings(attatchFiles);

				//create the mail message
				using MailMessage mail = new MailMessage();

				//set the addresses
				mail.From = new MailAddress(fromAddress, displayName);

				for (int i = 0; i < toArr.Length; i++) {
					mail.To.Add(toArr[i]);
				}

				//set the content
				mail.Subject = subject;
				mail.Body = body;

				mail.IsBodyHtml = sendAsHtml;

				if (fileArr != null) {
					// Attachments are kept here as well so finally can dispose them even when
					// sending fails. Slots after a file that threw stay null.
					attachments = new Attachment[fileArr.Length];
					for (int i = 0; i < fileArr.Length; i++) {
						string file = fileArr[i];

						// Create  the file attachment for this e-mail message.
						Attachment data = new Attachment(file, "application/octet-stream");
						// Add time stamp information for the file.
						System.Net.Mime.ContentDisposition disposition = data.ContentDisposition;
						// A missing or unreadable file throws here or in the Attachment
						// constructor above, so nothing is sent.
						disposition.CreationDate = System.IO.File.GetCreationTime(file);
						disposition.ModificationDate = System.IO.File.GetLastWriteTime(file);
						disposition.ReadDate = System.IO.File.GetLastAccessTime(file);
						// Add the file attachment to this e-mail message.
						mail.Attachments.Add(data);
						attachments[i] = data;
					}
				}

				using SmtpClient sc = new SmtpClient(host, port);
				sc.Credentials = new NetworkCredential(userName, password);
				sc.EnableSsl = enableSsl;
				sc.Send(mail);
				isSend = true;
			} catch (Exception exp) {
				// Bad addresses, file errors and SMTP errors all end here with isSend still false.
				CommonGlobals.DbgPrint(exp.Message + exp.InnerException);
			} finally {
				if (fileArr != null && attachments != null) {
					for (int i = 0; i < fileArr.Length; i++) {
						if (attachments[i] != null) {
							attachments[i].Dispose();
						}
					}	
				}
				
			}		

			return isSend;
		}		

	}
}
