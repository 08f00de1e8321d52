/*
 * Carries a message for the user, a detailed description and a severity for an application error,
 * and reports it in two ways. RaiseExceptionEvent packs the message, the description, the numeric
 * severity and an embedded icon chosen by that severity into an AuthorPointExceptionEventArgs,
 * then passes it to the subscribers of exceptionRaisedObject. WriteLog separately appends a
 * time-stamped error code and the description to a text file. Both calls read the current field
 * values, so CustomisedMessage, Description and SetExceptionType should be set before either is
 * called. Failures while raising, logging or loading icons are absorbed here rather than thrown to
 * the caller.
 */
using System;
using System.IO;
using System.Reflection;
using System.Drawing;

namespace WelteVan.APException
{
	/// <summary>
	///This is an event delegate for the catching an AuthorPoint exception. It takes the object and instance of AuthorPointExceptionEventArgs as parameters. This object can be used to pass a customised message
	///that can be displayed to the user or just written into a log file. The other important argument is the detailed description of the exception and this can
	///always be written to the log file.
	/// </summary>
	public class AuthorPointException : System.ApplicationException
	{
		/// <summary>
		/// Enumeration values to understand the severity of the exception caught.
		/// </summary>
		public enum ExceptionType{CRITICAL = 1,INFORMATION = 2,EXCLAIMATION =3,QUESTION = 4,MISC = 0,
			// The names the parts use, each as the severity it means.
			Critical = CRITICAL, TechnicalError = CRITICAL, SpecificException = CRITICAL, CM_CORE = CRITICAL, AuthorPoint_ParserError = CRITICAL,
			Information = INFORMATION, WARNING = EXCLAIMATION, NonFatal = EXCLAIMATION, InterFrame = EXCLAIMATION, CUSTOMISED = MISC, CUSTOMISEDMSG = MISC};		
		/// <summary>
		/// Handlers receive the severity as an int, not as the enum.
		/// </summary>
		public delegate void ExceptionRaised (object sender, AuthorPointExceptionEventArgs e);

        /// <summary>
        /// CALLBACK EVENT FOR BUBBLING THE EXCEPTION
        /// </summary>
		public event ExceptionRaised exceptionRaisedObject;

		/// <summary>
		/// This field holds the value of the customised message that needs to be 
		/// displayed to the user. This can be a string when any developer 
		/// uses
		/// this message and catches the event. Hence, he can make use of this message
		/// and avoid a Message box being displayed. Instead, this string can be displayed in a label 
		/// that will give a cleaner and userfriendly look to the application.
		/// </summary>
		private string customisedMessage = "";

		/// <summary>
		/// Description string 
		/// </summary>
		private string description = "";
		private string logFilePath;
		private Icon exceptionIcon = null;
		/// <summary>
		/// Captured once at construction; GetExceptionIcon loads its icon resources from this
		/// assembly.
		/// </summary>
		private Assembly currentAssembly = null;
		/// <summary>
		/// Defaults to MISC, which matches no case in GetExceptionIcon, so no icon is produced
		/// unless a severity is set.
		/// </summary>
		public ExceptionType exceptionType = ExceptionType.MISC;

		public AuthorPointException()
		{			
			currentAssembly = Assembly.GetExecutingAssembly();
		}

        /// <summary>
        /// This method is used to raise the custom AuthorPoint exception
        /// </summary>		
		public void RaiseExceptionEvent()
		{
			try
			{
				AuthorPointExceptionEventArgs e = new AuthorPointExceptionEventArgs();
				e.UserMessage = customisedMessage;
				e.Description = description;
				// The cast passes the enum's number, so CRITICAL becomes 1 and MISC becomes 0.
				e.ExceptionType = (int)exceptionType;
				e.ExceptionIcon = GetExceptionIcon();
				// With no subscriber the event field is null and this call throws, but the catch
				// below absorbs it, so raising with no listeners does nothing. An exception thrown
				// by a handler is absorbed the same way and stops later handlers in the list.
				exceptionRaisedObject(this,e);
			}
			catch(Exception exRaisEventEx)
			{
				exRaisEventEx = null;
			}//try..catch ends..
		}//raiseExceptionEvent ends..

		/// <summary>
		/// Function to write log a message in the text file defined
		/// </summary>
		/// <param name="filePath">This is the complete physical file path of the log file in which all the messages are written</param>
		public void WriteLog(String filePath, string errorCode)
		{
			FileStream exFileStream = null;
			StreamWriter exStreamWriter = null;
			// Append adds to an existing file and Create makes a missing one. FileShare.Read lets
			// other readers open the log while it is being written.
			try
			{	
				//create the stream objects..				
				if(File.Exists(filePath))
					exFileStream = new FileStream(filePath, FileMode.Append, FileAccess.Write, FileShare.Read);
				else
					exFileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.Read);
				exStreamWriter = new StreamWriter(exFileStream);
				//write the description into the log file..
				exStreamWriter.WriteLine(DateTime.Now + "---" + errorCode);
				// Each entry is two lines: the local time and the error code joined by three
				// dashes, such as a time followed by ---E42, and then the description currently
				// held by this instance.
				exStreamWriter.WriteLine(description);
				// Flush moves the writer's buffered text into the stream, because the finally
				// block closes only the stream and not the writer.
				exStreamWriter.Flush();				
			}
			catch(System.Threading.ThreadAbortException ex)
			{
				// The runtime raises a thread abort again at the end of its catch block, so it
				// still ends the thread after the stream is closed.
				ex = null;
			}
			catch(Exception exLogEx)
			{					
				exLogEx = null;								
			}
			finally
			{
				if(exFileStream!=null)
				{
					// Closing releases the file handle, so the next WriteLog call can open the
					// same log again.
					exFileStream.Close();
					exFileStream = null;
					if(exStreamWriter!=null)
					{
						exStreamWriter = null;
					}
				}
			}
		}

		/// <summary>
		/// Returns a new icon read from the resource named after the current severity, or null for
		/// MISC, for an unlisted value, or when loading fails.
		/// </summary>
		private Icon GetExceptionIcon()
		{
			
			Stream myStream = null;
			Icon exIcon = null;
			try
			{
				//select the appropriate icon to be displayed..
				switch(exceptionType)
				{
					case ExceptionType.CRITICAL:
						// The lookup prefixes the name with the namespace of the runtime type,
						// here WelteVan.APException.Critical.ico. A missing resource gives a
						// null stream, and the Icon constructor then throws into the catch.
						myStream = currentAssembly.GetManifestResourceStream(this.GetType(),"Critical.ico");
						exIcon = new Icon(myStream);
						break;
					case ExceptionType.INFORMATION:
						myStream = currentAssembly.GetManifestResourceStream(this.GetType(),"Information.ico");
						exIcon = new Icon(myStream);
						break;
					case ExceptionType.EXCLAIMATION:
						myStream = currentAssembly.GetManifestResourceStream(this.GetType(),"Exclaimation.ico");
						exIcon = new Icon(myStream);
						break;		
					case ExceptionType.QUESTION:
						myStream = currentAssembly.GetManifestResourceStream(this.GetType(),"Question.ico");
						exIcon = new Icon(myStream);
						break;							
				}//select case ends..
				if(myStream!=null)
				{
					myStream.Close();
					myStream = null;
				}
				return exIcon;
			}
			catch(Exception ex)
			{
				// On failure the stream and any partly built icon are released here; after a
				// successful load the stream is closed once the icon has read it.
				if(myStream!=null)
				{
					myStream.Close();
					myStream = null;
					if(exIcon!=null)
					{
						exIcon.Dispose();
						exIcon = null;
					}
				}
				Console.WriteLine(ex.Message);
				return null;
			}
		}

		public string CustomisedMessage
		{
			set
			{
				this.customisedMessage = value;
			}//set ends..

			get
			{
				return this.customisedMessage;
			}//get ends..
		}//CustomisedMessage property ends..

		/// <summary>
		/// This property describes the exceptions in detail. It provides
		/// this string to the pople who want to log or in the future is an
		/// everyday programmer can use it to make sure that he does not display a
		/// MessageBox in the application but uses a Label so as to provide the user with a smooth operation.
		/// </summary>
		public string Description
		{
			set{ this.description = value;}//set ends..
			get{ return this.description;}//get ends..
		}//description ends..

		public string SetLogFilePath
		{
			set{ this.logFilePath = value;}//set ends..
			get{ return this.logFilePath;}//get ends..
		}//SetLogFilePath ends

		/// <summary>
		/// Write-only. The public exceptionType field is the way to read the value back.
		/// </summary>
		public ExceptionType SetExceptionType
		{
			set{ this.exceptionType = value;}
		}//SetExceptionType ends

		/// <summary>
		/// Only stores what callers assign. RaiseExceptionEvent builds its own icon with
		/// GetExceptionIcon and never reads this one.
		/// </summary>
		public Icon ExceptionIcon
		{
			set{ this.exceptionIcon = value;}//set ends..
			get{ return this.exceptionIcon;}//get ends..
		}//exceptionIcon ends..
	}//class ends..

	/// <summary>
	/// This is the event for the catching an AuthorPoint exception. It basically holds the arguments
	/// that will help the exception to bubble up and provide the details of the same to the AuthorPoint exception class. This will be catched there and
	/// accordingly written to the log file.
	/// </summary>
	public class AuthorPointExceptionEventArgs : EventArgs
	{
		/// <summary>
		/// Holds the severity number cast from the enum, so 0 means MISC.
		/// </summary>
		private int exceptionType = 0;
		private Icon exceptionIcon = null;
		private string userMessage = "";
		private string description = "";
		/// <summary>
		/// Starts empty; RaiseExceptionEvent fills the other properties but leaves this one unset.
		/// </summary>
		private string errorCode = "";

		public AuthorPointExceptionEventArgs()
		{
			
		}

		public int ExceptionType
		{
			set{ this.exceptionType = value;}//set ends..
			get { return this.exceptionType;}//get ends..
		}//ExceptionType ends..
		public string UserMessage
		{
			set{ this.userMessage = value;}//set ends..
			get { return this.userMessage;}//get ends..
		}//UserMessage ends..
		public string Description
		{
			set{ this.description = value;}//set ends..
			get { return this.description;}//get ends..
		}//Description ends..	
		public string ErrorCode
		{
			set{ this.errorCode = value;}//set ends..
			get { return this.errorCode;}//get ends..
		}//ErrorCode ends..
		public Icon ExceptionIcon
		{
			set{ this.exceptionIcon = value;}//set ends..
			get { return this.exceptionIcon;}//get ends..
		}//ExceptionIcon ends..
	}//AuthorPointExceptionEventArgs ends..
}//namespace ends..
