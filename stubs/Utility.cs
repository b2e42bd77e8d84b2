// Stand-in for the platform's UI utility assembly, which can't be had here. Each class answers
// from stubs/metadata.xml; for a screen that the metadata doesn't name it answers "nothing
// defined" (false, empty, null).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Ramco.VW.RT.State;
using Ramco.VW.RT.Web.Controls;
using Ramco.VW.RT.Web.Core;

namespace Plf.Ui.Ramco.Utility
{
	internal static class Metadata
	{
		private static readonly XmlDocument s_oDocument = Load();

		private static XmlDocument Load()
		{
			XmlDocument oDocument = new XmlDocument();
			oDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "metadata.xml"));
			return oDocument;
		}

		// The elements at sPath under the screen; a null component matches any.
		internal static List<XmlElement> Select(string sComponent, string sActivity, string sILBO, string sPath)
		{
			List<XmlElement> lstElements = new List<XmlElement>();
			foreach (XmlElement oScreen in s_oDocument.DocumentElement.SelectNodes("screen"))
			{
				if ((sComponent == null || oScreen.GetAttribute("component") == sComponent) && oScreen.GetAttribute("activity") == sActivity && oScreen.GetAttribute("ilbo") == sILBO)
				{
					foreach (XmlElement oElement in oScreen.SelectNodes(sPath))
					{
						lstElements.Add(oElement);
					}
				}
			}
			return lstElements;
		}

		internal static string GetContent(string sComponent, string sActivity, string sILBO, string sPath)
		{
			List<XmlElement> lstElements = Select(sComponent, sActivity, sILBO, sPath);
			return lstElements.Count == 0 ? null : lstElements[0].InnerXml;
		}

		// A data item named like a control of the screen stands for that control's value.
		internal static IControl GetDataItemControl(CILBO oILBO, string sActivity, string sILBO, string sDataItemName)
		{
			if (Select(null, sActivity, sILBO, ".").Count == 0)
			{
				return null;
			}
			try
			{
				return oILBO.GetControl(sDataItemName);
			}
			catch (Exception)
			{
				return null;
			}
		}

		internal static string GetDataItem(CILBO oILBO, string sActivity, string sILBO, string sDataItemName)
		{
			IControl oControl = GetDataItemControl(oILBO, sActivity, sILBO, sDataItemName);
			return oControl == null ? string.Empty : oControl.GetControlValue(sDataItemName);
		}

		internal static void SetDataItem(CILBO oILBO, string sActivity, string sILBO, string sDataItemName, string sValue)
		{
			IControl oControl = GetDataItemControl(oILBO, sActivity, sILBO, sDataItemName);
			if (oControl != null)
			{
				oControl.SetControlValue(sDataItemName, sValue);
			}
		}

		// Launches the target screen of a link element and answers its URL.
		internal static string Launch(XmlElement oLink, string sActivity, string sILBO, string sControlID)
		{
			return SessionManager.Current.GetScreenObjectLauncher().LaunchScreenObject(oLink.GetAttribute("activity"), oLink.GetAttribute("ilbo"), sActivity, sILBO, sControlID);
		}

		// Task data names the link that the last task followed, kept in a context value.
		internal static void AddTaskData(CILBO oILBO, string sContextName, string sElement, XmlNode nodeDisplayInfo)
		{
			string sLink = oILBO.GetContextValue(sContextName) as string;
			if (string.IsNullOrEmpty(sLink) == false)
			{
				XmlElement oLink = nodeDisplayInfo.OwnerDocument.CreateElement(sElement);
				oLink.SetAttribute("link", sLink);
				nodeDisplayInfo.AppendChild(oLink);
			}
		}
	}

	public class DynamicLink
	{
		public bool InitializeLinkData(string sComponent, string sActivity, string sILBO)
		{
			return Metadata.Select(sComponent, sActivity, sILBO, "link").Count > 0;
		}

		// Task id -> its text in the login language.
		public Hashtable GetIlboTasks(string sComponent, string sActivity, string sILBO, string sLanguage, string sTabName)
		{
			Hashtable htTasks = new Hashtable();
			foreach (XmlElement oText in Metadata.Select(sComponent, sActivity, sILBO, "link/text[@lang='" + sLanguage + "']"))
			{
				htTasks[((XmlElement)oText.ParentNode).GetAttribute("task")] = oText.InnerText;
			}
			return htTasks;
		}

		public XmlNode GetIlboTaskData(string sComponent, string sActivity, string sILBO, string sLanguage, string sTabName)
		{
			Hashtable htTasks = GetIlboTasks(sComponent, sActivity, sILBO, sLanguage, sTabName);
			if (htTasks.Count == 0)
			{
				return null;
			}
			XmlDocument oDocument = new XmlDocument();
			XmlElement oTasks = oDocument.CreateElement("tasks");
			foreach (DictionaryEntry oEntry in htTasks)
			{
				XmlElement oTask = oDocument.CreateElement("t");
				oTask.SetAttribute("id", (string)oEntry.Key);
				oTask.InnerText = (string)oEntry.Value;
				oTasks.AppendChild(oTask);
			}
			return oTasks;
		}

		public bool ExecuteDynamicLinkTask(string sActivity, string sILBO, string sControlID, string sTaskName, string sTabName, ref string sTargetURL)
		{
			foreach (XmlElement oLink in Metadata.Select(null, sActivity, sILBO, "link"))
			{
				if (oLink.GetAttribute("task") == sTaskName)
				{
					sTargetURL = Metadata.Launch(oLink, sActivity, sILBO, sControlID);
					return true;
				}
			}
			return false;
		}

		public string GetDynamicLinkDataItem(CILBO oILBO, string sActivity, string sILBO, string sLinkID, string sDataItemName, long nInstance)
		{
			return Metadata.GetDataItem(oILBO, sActivity, sILBO, sDataItemName);
		}

		public long GetDynamicLinkDataItemIntstances(CILBO oILBO, string sActivity, string sILBO, string sLinkID, string sDataItemName)
		{
			return Metadata.GetDataItemControl(oILBO, sActivity, sILBO, sDataItemName) == null ? 0 : 1;
		}

		public void SetDynamicLinkDataItem(CILBO oILBO, string sActivity, string sILBO, string sLinkID, string sDataItemName, long nInstance, string sValue)
		{
			Metadata.SetDataItem(oILBO, sActivity, sILBO, sDataItemName, sValue);
		}

		public void GetTaskData(CILBO oILBO, string sTabName, string sTaskName, XmlNode nodeDisplayInfo)
		{
			Metadata.AddTaskData(oILBO, "ICT_DYNAMIC_EVENTNAME", "dlink", nodeDisplayInfo);
		}

		public void Clear()
		{
		}
	}

	public class ControlExtensions
	{
		public bool InitializeCETable(string sComponent, string sActivity, string sILBO, string sTabName)
		{
			return Metadata.Select(sComponent, sActivity, sILBO, "extension").Count > 0;
		}

		public string GetCEIconDetails(string sVersion, string sComponent, string sActivity, string sILBO, string sTabName)
		{
			string sDetails = string.Empty;
			foreach (XmlElement oExtension in Metadata.Select(sComponent, sActivity, sILBO, "extension"))
			{
				sDetails += oExtension.OuterXml;
			}
			return sDetails;
		}

		public bool ExecuteCETask(CILBO oILBO, string sActivity, string sILBO, string sControlID, string sEventDetails, ref string sTargetURL)
		{
			foreach (XmlElement oExtension in Metadata.Select(null, sActivity, sILBO, "extension"))
			{
				if (oExtension.GetAttribute("control") == sControlID)
				{
					oILBO.SetContextValue("ICT_CONTROLEXT_LINKID", oExtension.GetAttribute("link"));
					sTargetURL = Metadata.Launch(oExtension, sActivity, sILBO, sControlID);
					return true;
				}
			}
			return false;
		}

		public string GetCEDataItem(CILBO oILBO, string sActivity, string sILBO, string sLinkID, string sDataItemName, long nInstance)
		{
			return Metadata.GetDataItem(oILBO, sActivity, sILBO, sDataItemName);
		}

		public long GetCEDataItemIntstances(CILBO oILBO, string sActivity, string sILBO, string sLinkID, string sDataItemName)
		{
			return Metadata.GetDataItemControl(oILBO, sActivity, sILBO, sDataItemName) == null ? 0 : 1;
		}

		public void SetCEDataItem(CILBO oILBO, string sActivity, string sILBO, string sLinkID, string sDataItemName, long nInstance, string sValue)
		{
			Metadata.SetDataItem(oILBO, sActivity, sILBO, sDataItemName, sValue);
		}

		public void GetTaskData(CILBO oILBO, string sTabName, string sTaskName, XmlNode nodeDisplayInfo)
		{
			Metadata.AddTaskData(oILBO, "ICT_CONTROLEXT_LINKID", "clink", nodeDisplayInfo);
		}
	}

	public class EzReport
	{
		// The parameter value lists the report's controls as control=value, joined by '&'.
		public void PopulateReportParameter(CILBO oILBO, string sComponent, string sActivity, string sILBO, string sEventDetails, ref string sReportID, ref string sReportParamValue, ref string sReportPath)
		{
			foreach (XmlElement oReport in Metadata.Select(sComponent, sActivity, sILBO, "report"))
			{
				if (oReport.GetAttribute("name") != sEventDetails)
				{
					continue;
				}
				List<string> lstParams = new List<string>();
				foreach (XmlElement oParam in oReport.SelectNodes("param"))
				{
					string sControlID = oParam.GetAttribute("control");
					lstParams.Add(sControlID + "=" + oILBO.GetControl(sControlID).GetControlValue(sControlID));
				}
				sReportID = oReport.GetAttribute("id");
				sReportPath = oReport.GetAttribute("path");
				sReportParamValue = string.Join("&", lstParams);
			}
		}
	}

	// The controls that the server changed since the last Clear are sent with the response.
	public class ControlState
	{
		public void Clear()
		{
			if (SessionManager.Current != null)
			{
				SessionManager.Current.ChangedControls.Clear();
			}
		}

		public void UpdateTaskDataState(string sILBO, string sTabName, string sTaskName, string sUserType, ref XmlNode nodeScreenInfo)
		{
			foreach (Control oControl in SessionManager.Current.ChangedControls)
			{
				oControl.RenderAsXML(RenderType.RenderData, nodeScreenInfo);
			}
		}
	}

	public class CustomURL
	{
		// No screen is customised here.
		public bool IsCustomised(ref IContext oContext, string sComponent, string sActivity, string sILBO)
		{
			return false;
		}
	}

	public class MLLaunchState
	{
		public string GetLaunchContent(string sComponent, string sActivity, string sILBO, string sTabName, object oReserved)
		{
			return Metadata.GetContent(sComponent, sActivity, sILBO, "launch");
		}

		public void Clear()
		{
		}
	}

	public class Glossary
	{
		public string GetGlossaryContent(string sComponent, string sActivity, string sILBO, string sTabName, string sLanguage, object oReserved)
		{
			return Metadata.GetContent(sComponent, sActivity, sILBO, "glossary[@lang='" + sLanguage + "']");
		}

		public void Clear()
		{
		}
	}

	public class DataDrivenTask
	{
		public string GetDDTDetails(string sVersion, string sComponent, string sActivity, string sILBO)
		{
			return Metadata.GetContent(sComponent, sActivity, sILBO, "ddt");
		}
	}

	public class DynamicClientEvent
	{
		public string GetEventDetails(string sComponent, string sActivity, string sILBO)
		{
			return Metadata.GetContent(sComponent, sActivity, sILBO, "dce");
		}

		public void Clear()
		{
		}
	}
}
