/*
 * Stands in for the web host so tests can drive the billtypechange screen. It installs a fresh
 * HttpContext with an in-process session, stores a SessionManager in it, seeds context values,
 * then creates the screen by name and runs its three preprocessing steps. Tests feed the screen
 * through Post and Run and read back through GetScreenData, Value and Messages, all backed by the
 * same session manager.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.SessionState;
using System.Xml;
using Ramco.VW.RT.AsyncResult;
using Ramco.VW.RT.State;
using Ramco.VW.RT.Web.Core;
using Xunit;

// HttpContext.Current is shared by the tests, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
	// Does the host's part: a session with its session manager, and the screen created by name.
	internal sealed class Host
	{
		public readonly SessionManager oSMgr = new SessionManager();
		public readonly CILBO oScreen;

		public Host()
		{
			// HttpContext.Current is static, so each new Host replaces the previous Host's context
			// and session.
			HttpContext.Current = new HttpContext(new HttpRequest("", "http://localhost/billtypechange", ""), new HttpResponse(TextWriter.Null));
			SessionStateUtility.AddHttpSessionStateToContext(HttpContext.Current, new HttpSessionStateContainer("test", new SessionStateItemCollection(), new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
			HttpContext.Current.Session["SessionManager"] = oSMgr;
			oSMgr.GetContextObject().SetContextValue("SCT_LOGINLANGID", "1");
			for (int i = 1; i <= 4; i++)
			{
				// Sets SCT_ITKPR_1_PRECISION through SCT_ITKPR_4_PRECISION, each to "2".
				oSMgr.GetContextObject().SetContextValue("SCT_ITKPR_" + i + "_PRECISION", "2");
			}
			// Loads the type billtypechange.billtypechange from the assembly named billtypechange;
			// the cast throws if that type is not a CILBO.
			oScreen = (CILBO)Activator.CreateInstance("billtypechange", "billtypechange.billtypechange").Unwrap();
			oScreen.PreProcess1();
			oScreen.PreProcess2();
			oScreen.PreProcess3();
		}

		public List<Message> Messages
		{
			get { return ((MessageObject)oSMgr.GetMessageObject()).Messages; }
		}

		/// <summary>
		/// Each call gives the filler a new, empty &lt;screen/&gt; root and returns that root.
		/// </summary>
		public XmlElement Render(Action<XmlNode> fnFill)
		{
			XmlDocument oDocument = new XmlDocument();
			oDocument.LoadXml("<screen/>");
			fnFill(oDocument.DocumentElement);
			return oDocument.DocumentElement;
		}

		public XmlElement GetScreenData()
		{
			return Render(node => oScreen.GetScreenData("", node));
		}

		// sControls: the posted <c n="..">value</c> entries.
		public void Post(string sControls)
		{
			XmlDocument oPosted = new XmlDocument();
			// sControls is pasted in unescaped, so it must be well-formed XML; the fc and ivsp
			// values posted here come back as ICT_FOCUSCONTROL and the rendered ivsp in
			// ScreenTests.
			oPosted.LoadXml("<scr fc=\"itk_text_02\" ihsp=\"5\" ivsp=\"40\"><cs>" + sControls + "</cs></scr>");
			oScreen.UpdateScreenData("", oPosted.DocumentElement);
		}

		// Runs a task the way the host does, by PerformTask or by BeginPerformTask/EndPerformTask.
		public bool Run(bool bAsync, string sControlID, string sEventName, string sEventDetails, out string sTargetURL)
		{
			if (!bAsync)
			{
				return oScreen.PerformTask(sControlID, sEventName, sEventDetails, out sTargetURL);
			}
			// The async path puts the event name in both TaskName and EventName, and makes the
			// request current on the manager before BeginPerformTask.
			VWRequestState reqState = new VWRequestState();
			reqState.Control = sControlID;
			reqState.TaskName = sEventName;
			reqState.EventName = sEventName;
			reqState.EventDetails = sEventDetails;
			oSMgr.CurrentRequest = reqState;
			IAsyncResult ar = oScreen.BeginPerformTask(null, reqState);
			// EndPerformTask is called straight away, and the target URL comes from the result's
			// ResponseState, not from an out parameter.
			bool bDone = oScreen.EndPerformTask(ar);
			sTargetURL = ((VWAsyncResult)ar).ResponseState.TargetURL;
			return bDone;
		}

		public string Value(string sControlID)
		{
			// The control is found and read under the same ID; an unknown ID throws from
			// GetControl.
			return oScreen.GetControl(sControlID).GetControlValue(sControlID);
		}
	}
}
