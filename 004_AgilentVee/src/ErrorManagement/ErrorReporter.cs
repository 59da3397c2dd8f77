/*
 * Sends an error report by posting form fields to a web submission page, then tells the user in a
 * message box whether it worked. SendReport builds the report text from the error info, wrapped to
 * 100 columns by WrapLines. It adds either a Base64 copy of the minidump from
 * ConvertMinidumpToBase64String, wrapped to 76 columns, or a note that minidumps are turned off.
 * It first sends a GET to a fixed start address and posts to whatever address finally answered,
 * falling back to a fixed address on a WebException. Any exception while building or sending shows
 * a warning box in place of the thank-you box.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace Agilent.Vee.ErrorManagement
{
	/// <summary>
	/// Backend to VEE's bug submission page.
	/// </summary>
	public static class ErrorReporter
	{
		/// <summary>
		/// A file of this many bytes or more is not encoded; the report carries a short "too long"
		/// note in place of the data.
		/// </summary>
		private static readonly long m_maxMinidumpSize = 2000000;
		private static readonly String m_emailAddress = "VEE:VEE_ErrorReport@errorreports.example";
        
        private static readonly string m_jumpStation = "http://defects.example/find/adndefsub";

		public static void SendReport(String pathToMinidump, String errorInfo, String versionInfo)
		{
			// This check sits before the try block, so a null version string reaches the caller as
			// an exception instead of ending in the failure dialog.
			if (versionInfo == null)
				throw new ArgumentNullException("versionInfo");
			String subject = "VEE Error Report - " + versionInfo;

			try
			{
				String problem = String.Empty;
				if (!String.IsNullOrEmpty(errorInfo))
				{
					problem = WrapLines(errorInfo, 100);
				}
				String minidump;
				// A path made only of white space counts as no minidump, so "   " takes the
				// disabled branch.
				if (!String.IsNullOrEmpty(pathToMinidump)
					&& pathToMinidump.Trim().Length > 0)
				{
					minidump = ConvertMinidumpToBase64String(pathToMinidump);
					problem = String.Format("{0}\n\nMinidump file {1} encoded in Base64:\n{2}",
						problem, Path.GetFileName(pathToMinidump), minidump);
				}
				else
				{
					problem = String.Format("{0}\n\nMinidump generation has been disabled.", problem);
				}

				NameValueCollection nameValues = new NameValueCollection();
				nameValues.Add("CONTENT_ID", "880");
				nameValues.Add("site_name", "TMSW Defect Report");
				nameValues.Add("product_email_to", m_emailAddress);
				nameValues.Add("send_from", "tmsw@sender.example");
				nameValues.Add("subject", subject);
				nameValues.Add("all_variables", "Product,Problem");
				nameValues.Add("required_variables", "Product,Problem");
				nameValues.Add("Product", "VEE");
				nameValues.Add("Problem", problem);
				nameValues.Add("action.ADN.submit_support", "1");

				//fire off a request as a GET 
 				WebRequest dummy = WebRequest.Create(m_jumpStation);
                Uri postingLocation;

                try
                {
                    // ResponseUri is the address that answered after any redirects, so the POST
                    // goes wherever the start page leads.
                    postingLocation = dummy.GetResponse().ResponseUri;
                }
                catch (WebException)
                {
                    postingLocation = new Uri("http://submit.example/index.cgi?CONTENT_ID=881");
                }

				//now do the POST 
				WebClient client = new WebClient();
				// UploadValues sends the collection as an HTML form POST; any failure here throws
				// and is handled by the catch below.
				byte[] data = client.UploadValues(postingLocation.ToString(), nameValues);
				Encoding.ASCII.GetString(data);
			}
			catch (Exception ex)
			{
                System.Diagnostics.Trace.WriteLine(ex);

                StringBuilder sb = new StringBuilder();
                
				sb.Append("Please submit a defect report at  ");
                sb.AppendLine(m_jumpStation);
				sb.AppendLine("Be sure to attach the Error Report file.  The file is located at:\n");
				sb.AppendLine(pathToMinidump);
				sb.AppendLine();
				sb.AppendLine("Send failure details:");
				sb.AppendLine(ex.Message);
                
                String dbgOutput = sb.ToString();

                System.Windows.Forms.MessageBox.Show(dbgOutput
               , "VEE Send Error Report Failed",
			    MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Returning here keeps the success message from showing after the warning.
				return;
			}
			System.Windows.Forms.MessageBox.Show("Thank you for reporting this error.",
				"VEE Send Error Report Succeeded", MessageBoxButtons.OK);
		}

		private static String ConvertMinidumpToBase64String(String pathToMinidump)
		{
			String returnVal = String.Empty;

			FileStream fs = null;
			try
			{
				//usually runs before the second dialog is shown the file cannot be opened. 
				//attempt to work around it by opening read only
				fs = new FileStream(pathToMinidump, FileMode.Open, FileAccess.Read);
				// Example: a 1,500,000-byte file is read and encoded, while a 2,000,000-byte file
				// only gets the too-long text.
				if (fs.Length < m_maxMinidumpSize)
				{
					byte[] fileInBytes = new byte[fs.Length];
					fs.Read(fileInBytes, 0, fileInBytes.Length);
					// An empty file leaves returnVal as the empty string, so the report shows the
					// header line with no data under it.
					if (fileInBytes.Length > 0)
					{
						returnVal = Convert.ToBase64String(fileInBytes, Base64FormattingOptions.None);
						returnVal = WrapLines(returnVal, 76);
					}
				}
				else
				{
					returnVal = String.Format("File \"{0}\" is too long, {1} bytes", pathToMinidump, fs.Length);
				}
			}
			catch (Exception ex)
			{
				// Read errors don't escape this method; the exception text goes into the report
				// body in place of the data, so SendReport still sends.
				returnVal = String.Format("Exception occurred trying to read attachment \"{0}\"\n{1}",
					pathToMinidump, ex.ToString());
			}
			finally
			{
				if (fs != null)
				{
					fs.Dispose();
				}
			}
			return returnVal;
		}

		/// <summary>
		/// Splits the input on '\n' and cuts each piece into chunks of at most lineLimit
		/// characters, each chunk followed by CRLF, then adds one more CRLF at the end. For example
		/// "abcdefghij" with limit 4 gives "abcd", "efgh" and "ij", each followed by CRLF, then a
		/// final CRLF. A piece of length zero runs the inner loop no times, so it adds nothing.
		/// </summary>
		private static String WrapLines(String input, int lineLimit)
		{
			StringBuilder sb = new StringBuilder();

			String[] lines = input.Split( '\n' );
 
			foreach( String s in lines)
			{
				for( int i = 0; i < s.Length; i += lineLimit )
				{
					int remainingLength = s.Length - i;
					sb.Append(s, i, remainingLength >= lineLimit ? lineLimit : remainingLength );
					sb.Append("\r\n" );
				}
			}
			sb.Append("\r\n");
			return sb.ToString();
		}
	}
}
