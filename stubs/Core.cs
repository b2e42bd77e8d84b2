// Stand-in for the screen runtime's CILBO base class, which can't be had here. No extension
// screen (EDK/KEI) exists, so the base has no controls, tabs or tasks of its own.
using System;
using System.Xml;
using Ramco.VW.RT.Web.Controls;
using Ramco.VW.RT.State;

namespace Ramco.VW.RT.Web.Core
{
	public interface IGlobalVariable
	{
	}

	public abstract class CILBO
	{
		private string m_sComponentName;
		private string m_sActivityName;
		private string m_sILBOName;

		public string ComponentName
		{
			get { return m_sComponentName; }
		}

		public string ActivityName
		{
			get { return m_sActivityName; }
		}

		public string ILBOName
		{
			get { return m_sILBOName; }
		}

		protected bool iEDKEIExists
		{
			get { return false; }
		}

		protected void LoadILBODefinition(string sComponentName, string sActivityName, string sILBOName)
		{
			m_sComponentName = sComponentName;
			m_sActivityName = sActivityName;
			m_sILBOName = sILBOName;
		}

		protected virtual void InitializeControls()
		{
		}

		protected virtual void AddViewInfo()
		{
		}

		protected virtual void UpdateControlData(XmlNode nodeControl)
		{
			throw new Exception("Invalid ControlID");
		}

		public abstract void ResetControls();

		public virtual IControl GetControl(string sControlID)
		{
			throw new Exception("Invalid ControlID");
		}

		public virtual string GetDataItem(string sLinkID, string sDataItemName, long nInstance)
		{
			return string.Empty;
		}

		public virtual long GetDataItemInstances(string sLinkID, string sDataItemName)
		{
			return 0;
		}

		public virtual void SetDataItem(string sLinkID, string sDataItemName, long nInstance, string sValue)
		{
		}

		public virtual IGlobalVariable GetVariable(string sVariable)
		{
			return null;
		}

		public virtual bool PerformTask(string sControlID, string sEventName, string sEventDetails, out string sTargetURL)
		{
			sTargetURL = string.Empty;
			return false;
		}

		public virtual IAsyncResult BeginPerformTask(AsyncCallback cb, VWRequestState reqState)
		{
			throw new Exception("Invalid TaskName");
		}

		public virtual bool EndPerformTask(IAsyncResult ar)
		{
			return false;
		}

		public virtual void UpdateScreenData(string sTabName, XmlNode nodeScreenInfo)
		{
			throw new Exception("Invalid TabName");
		}

		public virtual bool PreProcess1()
		{
			return true;
		}

		public virtual bool PreProcess2()
		{
			return true;
		}

		public virtual IAsyncResult BeginPreProcess2(AsyncCallback cb, VWRequestState reqState)
		{
			throw new Exception("No Initialization Tasks are defined for the ILBO.");
		}

		public virtual bool EndPreProcess2(IAsyncResult ar)
		{
			return true;
		}

		public virtual bool PreProcess3()
		{
			return true;
		}

		public virtual IAsyncResult BeginPreProcess3(AsyncCallback cb, VWRequestState reqState)
		{
			throw new Exception("No Fetch Tasks are defined for the ILBO.");
		}

		public virtual bool EndPreProcess3(IAsyncResult ar)
		{
			return true;
		}

		public abstract object GetContextValue(string sContextName);

		public abstract void SetContextValue(string sContextName, object sContextValue);

		public virtual void GetScreenData(string sTabName, XmlNode nodeScreenInfo)
		{
			throw new Exception("Invalid TabName");
		}

		public virtual void GetTaskData(string sTabName, string sTaskName, XmlNode nodeScreenInfo)
		{
			throw new Exception("Invalid TabName");
		}

		public virtual string GetDisplayURL(string sTabName)
		{
			throw new Exception("Invalid TabName");
		}

		protected abstract bool ExecuteService(string sServiceName);

		protected abstract IAsyncResult BeginExecuteService(AsyncCallback cb, VWRequestState reqState);

		protected abstract bool EndExecuteService(IAsyncResult ar);
	}
}
