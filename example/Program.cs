// The host's part: opens a session as the screen runtime does, creates the screen by name and opens
// it; given a posted screen, posts it and runs a task.
// Usage: example.exe [-async] [<posted-screen.xml> <control> <event> [<details>]]
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.SessionState;
using System.Xml;
using Ramco.VW.RT.AsyncResult;
using Ramco.VW.RT.State;
using Ramco.VW.RT.Web.Core;

namespace example
{
	internal static class Program
	{
		private static void Main(string[] args)
		{
			// "-async" counts only as the first argument and is dropped, so the file, control,
			// event and details sit at indexes 0 to 3 either way: "-async in.xml btnOk save"
			// leaves ["in.xml", "btnOk", "save"].
			bool bAsync = args.Length > 0 && args[0] == "-async";
			if (bAsync)
			{
				args = args.Skip(1).ToArray();
			}

			// The request and session are made by hand because SessionManager.Current finds the
			// manager in HttpContext.Current.Session under the key "SessionManager"; without them
			// no manager is found.
			HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/billtypechange", ""), new HttpResponse(TextWriter.Null));
			SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, new HttpSessionStateContainer("example", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
			SessionManager oSMgr = new SessionManager();
			HttpContext.Current.Session["SessionManager"] = oSMgr;
			IContext oContext = oSMgr.GetContextObject();
			// These context values are in place before the screen object is created: login
			// language "1", and SCT_ITKPR_1_PRECISION to SCT_ITKPR_4_PRECISION, each "2".
			oContext.SetContextValue("SCT_LOGINLANGID", "1");
			for (int i = 1; i <= 4; i++)
			{
				oContext.SetContextValue("SCT_ITKPR_" + i + "_PRECISION", "2");
			}

			// This runs outside the try, so if the assembly fails to load or the object is of
			// another type, the program ends with an unhandled exception and lists no messages.
			CILBO oILBO = (CILBO)Activator.CreateInstance("billtypechange", "billtypechange.billtypechange").Unwrap();
			try
			{
				oILBO.PreProcess1();
				oILBO.PreProcess2();
				oILBO.PreProcess3();
				Console.WriteLine("Display URL: " + oILBO.GetDisplayURL(""));
				Console.WriteLine("Screen data:\n" + Render(node => oILBO.GetScreenData("", node)));
				// A task runs only when the file, control and event are all given; a fourth
				// argument becomes the event details, otherwise they are empty.
				if (args.Length >= 3)
				{
					string sDetails = args.Length > 3 ? args[3] : string.Empty;
					string sTargetURL;
					bool bDone;
					XmlDocument oPosted = new XmlDocument();
					oPosted.Load(args[0]);
					oILBO.UpdateScreenData("", oPosted.DocumentElement);
					if (bAsync)
					{
						// The event name doubles as the task name. CurrentRequest must be set
						// before BeginPerformTask because SessionManager.SetAsyncCompleted builds
						// its result from it.
						VWRequestState reqState = new VWRequestState();
						reqState.Control = args[1];
						reqState.TaskName = args[2];
						reqState.EventName = args[2];
						reqState.EventDetails = sDetails;
						oSMgr.CurrentRequest = reqState;
						IAsyncResult ar = oILBO.BeginPerformTask(null, reqState);
						bDone = oILBO.EndPerformTask(ar);
						// A result that isn't a VWAsyncResult throws here and goes to the catch; a
						// null response state gives an empty target URL.
						VWResponseState oResponse = ((VWAsyncResult)ar).ResponseState;
						sTargetURL = oResponse == null ? string.Empty : oResponse.TargetURL;
					}
					else
					{
						bDone = oILBO.PerformTask(args[1], args[2], sDetails, out sTargetURL);
					}
					Console.WriteLine("Task answered: " + bDone);
					Console.WriteLine("Target URL: " + sTargetURL);
					Console.WriteLine("Task data:\n" + Render(node => oILBO.GetTaskData("", args[2], node)));
				}
			}
			catch (Exception e)
			{
				// Execution goes on after a failure, so the messages gathered up to that point are
				// still listed.
				Console.WriteLine("Failed: " + e.Message);
			}
			Console.WriteLine("Messages:");
			foreach (Message oMessage in ((MessageObject)oSMgr.GetMessageObject()).Messages)
			{
				Console.WriteLine(oMessage.Number + " (severity " + oMessage.Severity + ") " + oMessage.Method + ": " + oMessage.Text);
			}
		}

		/// <summary>
		/// Lets fnFill add to an empty &lt;screen&gt; root and answers indented XML without a
		/// declaration; the XmlWriter is disposed before the StringWriter is read so that its
		/// output is flushed.
		/// </summary>
		private static string Render(Action<XmlNode> fnFill)
		{
			XmlDocument oDocument = new XmlDocument();
			oDocument.LoadXml("<screen/>");
			fnFill(oDocument.DocumentElement);
			StringWriter oWriter = new StringWriter();
			XmlWriterSettings oSettings = new XmlWriterSettings();
			oSettings.Indent = true;
			oSettings.OmitXmlDeclaration = true;
			using (XmlWriter oXmlWriter = XmlWriter.Create(oWriter, oSettings))
			{
				oDocument.Save(oXmlWriter);
			}
			return oWriter.ToString();
		}
	}
}
