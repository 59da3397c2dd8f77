/*
 * Turns a .NET exception into a multi-line text message of type and message lines. Argument and
 * missing-member exceptions get an extra hint to check the member's existence and signature. For
 * any other exception, a reflection invocation wrapper is first unwrapped one level, then one
 * level of inner-exception detail is added. A COM error code is appended when present.
 */
using System;

namespace Agilent.Vee.ErrorManagement
{
	public class ErrorUtils
	{
		/// <summary>
		/// exp must not be null, since its type and message are read before any branch runs.
		/// </summary>
		public static string GetVeeErrorInfoFromDotNetException(Exception exp)
		{
			string strVeeMessage = null;

			// Subclasses such as ArgumentNullException also match here, and MissingMethodException
			// or MissingFieldException match the next cast. The argument test runs first.
			System.ArgumentException argExp      = exp as System.ArgumentException;
			System.MissingMemberException mbrExp = exp as System.MissingMemberException;
			string strExceptionType = exp.GetType().FullName;
			string strExceptionMessage = exp.Message;

			if(argExp != null)
			{
				string strArgName = null;
				string argNameInfo;

				if(argExp.ParamName != null)
				{
					strArgName = argExp.ParamName;
					argNameInfo = "Argument name: " + strArgName + "\n";
				}
				else
				{
					argNameInfo = "Argument name: " + "<unspecified>" + "\n";
				}
				strVeeMessage = "Exception type: " + strExceptionType + "\n" + argNameInfo + strExceptionMessage + "\n\nPlease check that the member exists and the signature matches";
				return strVeeMessage;
			}
			else if(mbrExp != null)
			{
				strVeeMessage = "Exception type: " + strExceptionType + "\n" + strExceptionMessage + "\n\nPlease check that the member exists and the signature matches";
				return strVeeMessage;
			}
			else
			{
				// Unwraps only when an inner exception exists, so the message names what the
				// invoked member threw. Otherwise the wrapper itself is reported.
				System.Reflection.TargetInvocationException tiExp = exp as System.Reflection.TargetInvocationException;

				if(tiExp!=null)
				{
                    if (exp.InnerException != null)
                    {
					    // unwrap inner exception if available
					    exp = exp.InnerException;
					    strExceptionType    = exp.GetType().FullName;
					    strExceptionMessage = exp.Message; 
                    }
				}
				
				// inner exception info if available
				string inExpType = null;
                string inExpMessage = null;
                // Reads the inner exception of whichever exception is now current, one level only.
                if (exp.InnerException != null)
                {
                    inExpType = exp.InnerException.GetType().FullName;
                    inExpMessage = exp.InnerException.Message;
                }
											
				if(inExpMessage!=null && inExpType!=null)
				{
					string strInExpInfo = String.Format("\n\nInner Exception Type: {0}\n{1}", inExpType, inExpMessage);
					strVeeMessage = "Exception type: " + strExceptionType + "\n" + strExceptionMessage + strInExpInfo;
				}
				else
				{
					strVeeMessage = "Exception type: " + strExceptionType + "\n" + strExceptionMessage;
				}

				System.Runtime.InteropServices.COMException comExp = exp as System.Runtime.InteropServices.COMException;

				if(comExp!= null)
				{
					// ErrorCode -2147467259 gives "x" text "80004005", so "0x80004005" is appended
					// directly after the message.
					string strErrCode = String.Format("0x{0}", comExp.ErrorCode.ToString("x"));
					string comExpInfo = "returned error code: " + strErrCode;
					strVeeMessage += comExpInfo;
				}
			}
			return strVeeMessage;
		}
	}
}
