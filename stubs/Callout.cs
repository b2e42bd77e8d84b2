// Stand-in for the platform's callout assemblies, which can't be had here. No callout class is
// written: the screen looks for one in an assembly named after it and runs without when none loads.
using System;
using System.Collections.Generic;
using System.Xml;
using Plf.Ui.Ramco.Utility;
using Ramco.VW.RT.State;

namespace Plf.Itk.Ramco.Callout
{
	public class ApplicationCallOut : IDisposable
	{
		// The screen's callout flags: first character server callout, second client callout.
		public string GetApplicationCallOut(string sComponent, string sActivity, string sOU, string sILBO, int nType, object oReserved)
		{
			List<XmlElement> lstScreens = Metadata.Select(sComponent, sActivity, sILBO, ".");
			return lstScreens.Count == 0 ? null : lstScreens[0].GetAttribute("callout");
		}

		public void Dispose()
		{
		}
	}
}

namespace Plf.Ramco.WebCallout.Interface
{
	public interface IIlboCallOut
	{
		void Constructor_Start(ref Dictionary<string, object> htContextItems);
		void Constructor_After_AddViewInfo(ref Dictionary<string, object> htContextItems);
		void Constructor_After_InitializeControls(ref Dictionary<string, object> htContextItems);
		void Constructor_End(ref Dictionary<string, object> htContextItems);
		void InitializeControls_Start(ref Dictionary<string, object> htContextItems);
		void InitializeControls_End(ref Dictionary<string, object> htContextItems);
		void InitializeControls_ErrHdlr(ref Dictionary<string, object> htContextItems, ref Exception e);
		void ResetControls_Start(ref Dictionary<string, object> htContextItems);
		void ResetControls_End(ref Dictionary<string, object> htContextItems);
		void ResetControls_ErrHdlr(ref Dictionary<string, object> htContextItems, ref Exception e);
		void AddViewInfo_Start(ref Dictionary<string, object> htContextItems);
		void AddViewInfo_After_Context(ref Dictionary<string, object> htContextItems, ref ISessionManager oSMgr, ref IContext oContext);
		void AddViewInfo_End(ref Dictionary<string, object> htContextItems, ref ISessionManager oSMgr, ref IContext oContext);
		void GetControl_Start(ref Dictionary<string, object> htContextItems, ref string sControlID);
		void GetControl_ErrHdlr(ref Dictionary<string, object> htContextItems, ref string sControlID, ref Exception e);
		void GetDataItem_Start(ref string sLinkID, ref string sDataItemName, ref long nInstance, ref Dictionary<string, object> htContextItems);
		void GetDataItem_ErrHdlr(ref string sLinkID, ref string sDataItemName, ref long nInstance, ref Dictionary<string, object> htContextItems, ref Exception e);
		void GetDataItemInstances_Start(ref string sLinkID, ref string sDataItemName, ref Dictionary<string, object> htContextItems);
		void SetDataItem_Start(ref string sLinkID, ref string sDataItemName, ref long nInstance, ref string sValue, ref Dictionary<string, object> htContextItems);
		void GetVariable(ref string sVariable, ref Dictionary<string, object> htContextItems);
		void PerformTask_Start(string sControlID, string sEventName, string sEventDetails, ref string sTargetURL, ref Dictionary<string, object> htContextItems);
		void PerformTask_End(string sControlID, string sEventName, string sEventDetails, ref string sTargetURL, ref Dictionary<string, object> htContextItems, ref IContext oContextManager, ref ISessionManager oSMgr, ref IMessage oMessage, ref IScreenObjectLauncher oAppLauncher, ref IDataBroker oDataBroker, ref bool bFrameworkPerformTask);
		void PerformTask_ErrHdlr(string sControlID, string sEventName, string sEventDetails, ref string sTargetURL, ref Dictionary<string, object> htContextItems, ref Exception e);
		void BeginPerformTask_Start(AsyncCallback cb, VWRequestState reqState, ref Dictionary<string, object> htContextItems);
		void BeginPerformTask_ErrHdlr(AsyncCallback cb, VWRequestState reqState, ref Dictionary<string, object> htContextItems, ref Exception e);
		void EndPerformTask_End(IAsyncResult ar, ref Dictionary<string, object> htContextItems, ref IContext oContextManager, ref ISessionManager oSMgr, ref IMessage oMessage, ref IScreenObjectLauncher oAppLauncher, ref IDataBroker oDataBroker, ref bool bFrameworkPerformTask);
		void EndPerformTask_ErrHdlr(IAsyncResult ar, ref Dictionary<string, object> htContextItems, ref Exception e);
		void UpdateScreenData_Start(ref string sTabName, ref XmlNode nodeScreenInfo, ref Dictionary<string, object> htContextItems);
		void UpdateScreenData_Inside_SelectCase_TabName(ref string sTabName, ref XmlNode nodeScreenInfo, ref Dictionary<string, object> htContextItems);
		void UpdateScreenData_End(ref string sTabName, ref XmlNode nodeScreenInfo, ref Dictionary<string, object> htContextItems);
		void UpdateScreenData_ErrHdlr(ref string sTabName, ref XmlNode nodeScreenInfo, ref Dictionary<string, object> htContextItems, ref Exception e);
		void PreProcess1_Start(ref Dictionary<string, object> htContextItems);
		void PreProcess1_End(ref Dictionary<string, object> htContextItems);
		void PreProcess1_ErrHdlr(ref Dictionary<string, object> htContextItems, ref Exception e);
		void PreProcess2_Start(ref Dictionary<string, object> htContextItems);
		void PreProcess2_End(ref Dictionary<string, object> htContextItems);
		void PreProcess2_ErrHdlr(ref Dictionary<string, object> htContextItems, ref Exception e);
		void PreProcess3_Start(ref Dictionary<string, object> htContextItems);
		void PreProcess3_ErrHdlr(ref Dictionary<string, object> htContextItems, ref Exception e);
		void GetContextValue_Start(ref string sContextName, ref Dictionary<string, object> htContextItems);
		void GetContextValue_ErrHdlr(ref string sContextName, ref Dictionary<string, object> htContextItems, ref Exception e);
		void SetContextValue_Start(ref string sContextName, ref object sContextValue, ref Dictionary<string, object> htContextItems);
		void SetContextValue_End(ref string sContextName, ref object sContextValue, ref Dictionary<string, object> htContextItems);
		void SetContextValue_ErrHdlr(ref string sContextName, ref object sContextValue, ref Dictionary<string, object> htContextItems, ref Exception e);
		void GetScreenData_Start(ref string sTabName, ref XmlNode nodeScreenInfo, ref Dictionary<string, object> htContextItems);
		void GetScreenData_End(ref string sTabName, ref XmlNode nodeScreenInfo, ref Dictionary<string, object> htContextItems);
		void GetScreenData_ErrHdlr(ref string sTabName, ref XmlNode nodeScreenInfo, ref Dictionary<string, object> htContextItems, ref Exception e);
		void GetTaskData_Start(ref string sTabName, ref string sTaskName, ref XmlNode nodeScreenInfo);
		void GetTaskData_End(ref string sTabName, ref string sTaskName, ref XmlNode nodeScreenInfo);
		void GetTaskData_ErrHdlr(ref string sTabName, ref string sTaskName, ref XmlNode nodeScreenInfo, ref Exception e);
		void GetDisplayURL_Start(ref string sTabName);
		void GetDisplayURL_ErrHdlr(ref string sTabName, ref Exception e);
		void ExecuteService_Start(ref string sServiceName);
		void ExecuteService_ErrHdlr(ref string sServiceName, ref Exception e);
		void BeginExecuteService_Start(AsyncCallback cb, VWRequestState reqState);
		void BeginExecuteService_ErrHdlr(AsyncCallback cb, VWRequestState reqState, ref Exception e);
		void EndExecuteService_ErrHdlr(ref IAsyncResult ar, ref Exception e);
		void FillMessageObject(string sMethod, string sErrNumber, string sErrMessage);
	}
}
