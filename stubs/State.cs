// Stand-in for the screen runtime's session objects, which can't be had here. The host creates one
// SessionManager per user and keeps it in HttpContext.Current.Session["SessionManager"].
using System;
using System.Collections.Generic;
using System.Web;
using Ramco.VW.RT.AsyncResult;
using Ramco.VW.RT.Web.Controls;

namespace Ramco.VW.RT.State
{
	public enum FlowAttribute
	{
		ReadOnly
	}

	public enum TransferDirection
	{
		In
	}

	public interface IContext
	{
		object GetContextValue(string sContextName);
		void SetContextValue(string sContextName, object oContextValue);
	}

	public interface IReportManager
	{
	}

	public interface IDataBroker
	{
		long SubscribeLink(string sActivity, string sILBO, string sTargetActivity, string sTargetILBO, string sLinkID);
		void SubscribeData(long nInstance, string sDataItem, FlowAttribute eFlow, bool bMultiInstance, string sILBO, string sControlID, string sViewName);
		void Transfer(TransferDirection eDirection, string sActivity, string sILBO);
	}

	public interface IScreenObjectLauncher
	{
		string LaunchScreenObject(string sActivity, string sILBO, string sSourceActivity, string sSourceILBO, string sControlID);
		IAsyncResult BeginLaunchScreenObject(AsyncCallback cb, VWRequestState reqState);
		string EndLaunchScreenObject(IAsyncResult ar);
	}

	public interface IMessage
	{
		void AddMessage(string sNumber, string sText, string sMethod, string sFocus, string sSeverity);
	}

	public interface IAuthorizedInfoManager
	{
	}

	public interface IServiceExecutor
	{
	}

	public interface ISessionManager
	{
		IContext GetContextObject();
		IDataBroker GetDataBroker();
		IScreenObjectLauncher GetScreenObjectLauncher();
		IMessage GetMessageObject();
		IAuthorizedInfoManager GetAuthorizedInfoObject();
		IServiceExecutor GetServiceExecutor();
		IAsyncResult SetAsyncCompleted(VWResponseState oResponse);
	}

	public class VWRequestState
	{
		public string TaskName { get; set; }
		public string Control { get; set; }
		public string EventName { get; set; }
		public string EventDetails { get; set; }
		internal string TargetActivity { get; private set; }
		internal string TargetILBO { get; private set; }
		internal string SourceActivity { get; private set; }
		internal string SourceILBO { get; private set; }

		public void SetTraversal(string sActivity, string sILBO, string sSourceActivity, string sSourceILBO)
		{
			TargetActivity = sActivity;
			TargetILBO = sILBO;
			SourceActivity = sSourceActivity;
			SourceILBO = sSourceILBO;
		}
	}

	public class VWMsgRequest : VWRequestState
	{
		public string ServiceName { get; set; }
	}

	public class VWResponseState
	{
		public string TargetURL { get; set; }
	}

	public class ContextManager : IContext, IReportManager
	{
		private readonly Dictionary<string, object> m_htValues = new Dictionary<string, object>();

		public object GetContextValue(string sContextName)
		{
			object oValue;
			return m_htValues.TryGetValue(sContextName, out oValue) ? oValue : null;
		}

		public void SetContextValue(string sContextName, object oContextValue)
		{
			m_htValues[sContextName] = oContextValue;
		}
	}

	public class DataItem
	{
		public string Name;
		public FlowAttribute Flow;
		public string ILBO;
		public string ControlID;
		public string ViewName;
	}

	public class DataLink
	{
		public string Activity;
		public string ILBO;
		public string TargetActivity;
		public string TargetILBO;
		public string LinkID;
		public readonly List<DataItem> DataItems = new List<DataItem>();
	}

	public class DataBroker : IDataBroker
	{
		public readonly Dictionary<long, DataLink> Links = new Dictionary<long, DataLink>();

		public long SubscribeLink(string sActivity, string sILBO, string sTargetActivity, string sTargetILBO, string sLinkID)
		{
			DataLink oLink = new DataLink();
			oLink.Activity = sActivity;
			oLink.ILBO = sILBO;
			oLink.TargetActivity = sTargetActivity;
			oLink.TargetILBO = sTargetILBO;
			oLink.LinkID = sLinkID;
			Links[Links.Count + 1] = oLink;
			return Links.Count;
		}

		public void SubscribeData(long nInstance, string sDataItem, FlowAttribute eFlow, bool bMultiInstance, string sILBO, string sControlID, string sViewName)
		{
			DataItem oItem = new DataItem();
			oItem.Name = sDataItem;
			oItem.Flow = eFlow;
			oItem.ILBO = sILBO;
			oItem.ControlID = sControlID;
			oItem.ViewName = sViewName;
			Links[nInstance].DataItems.Add(oItem);
		}

		// No global variables are defined here, so nothing is transferred.
		public void Transfer(TransferDirection eDirection, string sActivity, string sILBO)
		{
		}
	}

	public class ScreenObjectLauncher : IScreenObjectLauncher
	{
		public string LaunchScreenObject(string sActivity, string sILBO, string sSourceActivity, string sSourceILBO, string sControlID)
		{
			return sActivity + "_" + sILBO + ".htm";
		}

		// The launch completes at once: the callback runs before this returns.
		public IAsyncResult BeginLaunchScreenObject(AsyncCallback cb, VWRequestState reqState)
		{
			VWResponseState oResponse = new VWResponseState();
			oResponse.TargetURL = LaunchScreenObject(reqState.TargetActivity, reqState.TargetILBO, reqState.SourceActivity, reqState.SourceILBO, reqState.Control);
			VWAsyncResult ar = new VWAsyncResult(reqState, oResponse);
			if (cb != null)
			{
				cb(ar);
			}
			return ar;
		}

		public string EndLaunchScreenObject(IAsyncResult ar)
		{
			return ((VWAsyncResult)ar).ResponseState.TargetURL;
		}
	}

	public class Message
	{
		public string Number;
		public string Text;
		public string Method;
		public string Severity;
	}

	public class MessageObject : IMessage
	{
		public readonly List<Message> Messages = new List<Message>();

		public void AddMessage(string sNumber, string sText, string sMethod, string sFocus, string sSeverity)
		{
			Message oMessage = new Message();
			oMessage.Number = sNumber;
			oMessage.Text = sText;
			oMessage.Method = sMethod;
			oMessage.Severity = sSeverity;
			Messages.Add(oMessage);
		}
	}

	public class SessionManager : ISessionManager
	{
		private readonly ContextManager m_oContext = new ContextManager();
		private readonly DataBroker m_oDataBroker = new DataBroker();
		private readonly ScreenObjectLauncher m_oLauncher = new ScreenObjectLauncher();
		private readonly MessageObject m_oMessage = new MessageObject();
		internal readonly List<Control> ChangedControls = new List<Control>();

		// The request that the host is running, handed back by SetAsyncCompleted.
		public VWRequestState CurrentRequest { get; set; }

		internal static SessionManager Current
		{
			get { return HttpContext.Current == null || HttpContext.Current.Session == null ? null : HttpContext.Current.Session["SessionManager"] as SessionManager; }
		}

		public IContext GetContextObject()
		{
			return m_oContext;
		}

		public IDataBroker GetDataBroker()
		{
			return m_oDataBroker;
		}

		public IScreenObjectLauncher GetScreenObjectLauncher()
		{
			return m_oLauncher;
		}

		public IMessage GetMessageObject()
		{
			return m_oMessage;
		}

		public IAuthorizedInfoManager GetAuthorizedInfoObject()
		{
			return null;
		}

		public IServiceExecutor GetServiceExecutor()
		{
			return null;
		}

		public IAsyncResult SetAsyncCompleted(VWResponseState oResponse)
		{
			return new VWAsyncResult(CurrentRequest, oResponse);
		}
	}
}
