// Stand-in for the screen runtime's server controls, which can't be had here. A control holds its
// identity and its views, one value per view. A posted control is read in one plain form:
// <c n="controlid">value</c>, and the value goes to the control's first view.
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Ramco.VW.RT.State;

namespace Ramco.VW.RT.Web.Controls
{
	public enum ControlType
	{
		Text,
		LongText,
		ComboBox
	}

	public enum RenderType
	{
		RenderData
	}

	public interface IControl
	{
		string GetControlValue(string sViewName);
		void SetControlValue(string sViewName, string sValue);
	}

	public abstract class Control : IControl
	{
		private sealed class View
		{
			public bool bVisible;
			public string sDataType;
			public string sFormat;
			public string sPrecision;
			public string sValue = string.Empty;
		}

		private string m_sControlID;
		private ControlType m_eControlType;
		private readonly Dictionary<string, View> m_htViews = new Dictionary<string, View>();

		public void SetIdentity(string sControlID, ControlType eControlType)
		{
			m_sControlID = sControlID;
			m_eControlType = eControlType;
		}

		public void AddView(string sViewName, bool bVisible, string sDataType, string sFormat, string sPrecision)
		{
			View oView = new View();
			oView.bVisible = bVisible;
			oView.sDataType = sDataType;
			oView.sFormat = sFormat;
			oView.sPrecision = sPrecision;
			m_htViews[sViewName] = oView;
		}

		public virtual string GetControlValue(string sViewName)
		{
			return m_htViews[sViewName].sValue;
		}

		public void SetControlValue(string sViewName, string sValue)
		{
			m_htViews[sViewName].sValue = sValue;
			NoteChange();
		}

		public virtual void Clear()
		{
			foreach (View oView in m_htViews.Values)
			{
				oView.sValue = string.Empty;
			}
			NoteChange();
		}

		public virtual void UpdateControlData(XmlNode nodeControl)
		{
			m_htViews.Values.First().sValue = nodeControl.InnerText;
		}

		public void RenderAsXML(RenderType eRenderType, XmlNode nodeParent)
		{
			XmlElement oControl = nodeParent.OwnerDocument.CreateElement("c");
			oControl.SetAttribute("n", m_sControlID);
			oControl.SetAttribute("t", m_eControlType.ToString());
			RenderControl(oControl);
			foreach (KeyValuePair<string, View> oPair in m_htViews)
			{
				XmlElement oView = nodeParent.OwnerDocument.CreateElement("v");
				oView.SetAttribute("n", oPair.Key);
				oView.SetAttribute("vis", oPair.Value.bVisible ? "1" : "0");
				oView.SetAttribute("dt", oPair.Value.sDataType);
				oView.SetAttribute("fmt", oPair.Value.sFormat);
				oView.SetAttribute("pr", oPair.Value.sPrecision);
				RenderView(oPair.Key, oView);
				oControl.AppendChild(oView);
			}
			nodeParent.AppendChild(oControl);
		}

		protected virtual void RenderControl(XmlElement oControl)
		{
		}

		protected virtual void RenderView(string sViewName, XmlElement oView)
		{
			oView.InnerText = GetControlValue(sViewName);
		}

		// The session notes each control whose value the server changed, for ControlState to send.
		private void NoteChange()
		{
			SessionManager oSMgr = SessionManager.Current;
			if (oSMgr != null && !oSMgr.ChangedControls.Contains(this))
			{
				oSMgr.ChangedControls.Add(this);
			}
		}
	}

	public class Edit : Control
	{
	}

	// A posted value picks a list item by its index; a listed view answers its item at that index.
	public class Combo : Control
	{
		private readonly Dictionary<string, SortedDictionary<int, string>> m_htListItems = new Dictionary<string, SortedDictionary<int, string>>();
		private int m_nPicked;

		public void AddListItem(string sViewName, int nIndex, string sText)
		{
			if (!m_htListItems.ContainsKey(sViewName))
			{
				m_htListItems[sViewName] = new SortedDictionary<int, string>();
			}
			m_htListItems[sViewName][nIndex] = sText;
		}

		public override string GetControlValue(string sViewName)
		{
			SortedDictionary<int, string> htItems;
			string sText;
			if (!m_htListItems.TryGetValue(sViewName, out htItems))
			{
				return base.GetControlValue(sViewName);
			}
			return htItems.TryGetValue(m_nPicked, out sText) ? sText : string.Empty;
		}

		public override void Clear()
		{
			m_htListItems.Clear();
			m_nPicked = 0;
			base.Clear();
		}

		public override void UpdateControlData(XmlNode nodeControl)
		{
			base.UpdateControlData(nodeControl);
			int.TryParse(nodeControl.InnerText, out m_nPicked);
		}

		protected override void RenderControl(XmlElement oControl)
		{
			oControl.SetAttribute("sel", m_nPicked.ToString());
		}

		protected override void RenderView(string sViewName, XmlElement oView)
		{
			SortedDictionary<int, string> htItems;
			if (!m_htListItems.TryGetValue(sViewName, out htItems))
			{
				base.RenderView(sViewName, oView);
				return;
			}
			foreach (KeyValuePair<int, string> oListItem in htItems)
			{
				XmlElement oItem = oView.OwnerDocument.CreateElement("i");
				oItem.SetAttribute("n", oListItem.Key.ToString());
				oItem.InnerText = oListItem.Value;
				oView.AppendChild(oItem);
			}
		}
	}
}
