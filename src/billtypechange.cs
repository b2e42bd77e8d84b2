/*
 * Implements a web screen object derived from CILBO that owns a fixed set of edit and combo
 * controls, describes them to the runtime, moves their values in and out of screen XML, and
 * dispatches its tasks: opening a report, running control-extension tasks and following dynamic
 * links. The constructor reads callout flags, may create the callout object by reflection, stores
 * activity details in context, loads the definition, and then calls AddViewInfo before
 * InitializeControls. Most overrides follow one pattern: notify objActEx when bActEx is set, do
 * the local work, defer to the base class when iEDKEIExists is true, and on error record a message
 * through FillMessageObject before rethrowing. Context values live in htContextItems, except three
 * parent and launching names, which are kept in hidden controls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Ramco.VW.RT.Web.Core;
using Ramco.VW.RT.Web.Controls;
using Ramco.VW.RT.State;
using Ramco.VW.RT.AsyncResult;

namespace billtypechange
{
	/// <summary>
	/// Sealed screen class whose overrides are called by the runtime through CILBO; every public
	/// hook goes through the same callout, base-fallback and error-message steps, so a new control
	/// must be added in the constructor, InitializeControls, AddViewInfo, GetControl, ResetControls
	/// and UpdateScreenData together.
	/// </summary>
	[Serializable]
	internal sealed class billtypechange : CILBO
	{
		/* Interface and Client callout Declarations */
		private Plf.Ramco.WebCallout.Interface.IIlboCallOut objActEx;
		/// <summary>
		/// Used only inside the constructor to read the callout flag string, and disposed there
		/// right after.
		/// </summary>
		private Plf.Itk.Ramco.Callout.ApplicationCallOut oAppCallOut;
		/// <summary>
		/// True only when the first flag character is "y" or "Y" and the callout instance could be
		/// created; it gates every objActEx call in the class.
		/// </summary>
		private bool bActEx;
		/// <summary>
		/// Set from the second flag character; GetScreenData reads it to add a "callout" element
		/// for the client.
		/// </summary>
		private bool bClientEx;
		/// <summary>
		/// Fills the report id, parameter value and path for the "tskstdezreport" task in both
		/// PerformTask and BeginPerformTask.
		/// </summary>
		private Plf.Ui.Ramco.Utility.EzReport oReportCtrl;
		/// <summary>
		/// Updated with task data state in GetScreenData and GetTaskData; PreProcess1 clears it,
		/// and Clear releases it and sets it to null.
		/// </summary>
		private Plf.Ui.Ramco.Utility.ControlState ctrlState;
		private Plf.Ui.Ramco.Utility.CustomURL oCustomURL;
		private Plf.Ui.Ramco.Utility.ControlExtensions oCE;
		/// <summary>
		/// Result of InitializeCETable; when true, control-extension routing takes priority in
		/// GetDataItem, GetDataItemInstances and the "tskstdclink" task.
		/// </summary>
		private bool bCE;
		private Plf.Ui.Ramco.Utility.DynamicLink oDlink;
		/// <summary>
		/// Result of InitializeLinkData; when true, data items and the "tskstdlink" task are routed
		/// through oDlink.
		/// </summary>
		private bool bLink;
		/// <summary>
		/// The controls and htContextItems are created before anything else, because
		/// SetContextValue later writes into htContextItems and the view and identity steps use the
		/// control fields.
		/// </summary>
		public billtypechange()
		{
			m_conrvwrt_cctxt_component = new Edit();
			m_conrvwrt_cctxt_ou = new Edit();
			m_conrvwrt_lctxt_ou = new Edit();
			m_contxtreportid = new Edit();
			m_contxtreportparamvalue = new Edit();
			m_contxtreportpath = new Edit();
			m_conhdnhdnrt_stcontrol = new Edit();
			m_conhdnprj_hdn_ctrl = new Edit();
			m_conitk_date_01 = new Edit();
			m_conitk_date_02 = new Edit();
			m_conitk_datetime_01 = new Edit();
			m_conitk_datetime_02 = new Edit();
			m_conitk_longtext_01 = new Edit();
			m_conitk_numeric_01 = new Edit();
			m_conitk_numeric_02 = new Edit();
			m_conitk_numeric_03 = new Edit();
			m_conitk_numeric_04 = new Edit();
			m_conitk_select_link = new Combo();
			m_conitk_text_01 = new Edit();
			m_conitk_text_02 = new Edit();
			m_conitk_text_03 = new Edit();
			m_conitk_text_04 = new Edit();
			m_conitk_text_05 = new Edit();
			htContextItems = new Dictionary<string,object>();
			plfrt_glv_ctrlpublish = new Edit();
			oDDTask = new Plf.Ui.Ramco.Utility.DataDrivenTask();
			oDlink = new Plf.Ui.Ramco.Utility.DynamicLink();
			bLink = oDlink.InitializeLinkData("NCDCN","billtypechange","billtypechange");
			oCE = new Plf.Ui.Ramco.Utility.ControlExtensions();
			bCE = oCE.InitializeCETable("NCDCN","billtypechange","billtypechange","");
			// Flag string from the application callout; its first character enables the server
			// callout and its second the client callout.
			string sCallOutFlags = string.Empty;
			oAppCallOut = new Plf.Itk.Ramco.Callout.ApplicationCallOut();

/*Start Callout*/
//Callout for Application Interface Code:Start
sCallOutFlags = oAppCallOut.GetApplicationCallOut("NCDCN","billtypechange",string.Empty,"billtypechange",0,null);
// A non-empty flag string needs at least two characters, since both Substring(0,1) and
// Substring(1,1) are read; this block runs outside the try, so any exception here leaves the
// constructor unwrapped.
if(string.IsNullOrEmpty(sCallOutFlags) == false)
{
	// Case-insensitive compare: a flag string "Yn" turns on the server callout (if the instance
	// loads) and leaves the client callout off.
	if(string.Compare(sCallOutFlags.Substring(0,1),"y",true) ==0)
	{
		bActEx = true;
		try
		{
			// CreateInstance with an assembly name and a type name returns an ObjectHandle; Unwrap
			// gives the object, which is cast to the callout interface. A missing assembly or
			// type, or a failed cast, lands in the catch and clears bActEx.
			objActEx = (Plf.Ramco.WebCallout.Interface.IIlboCallOut) System.Activator.CreateInstance("billtypechange_","billtypechange_.billtypechange").Unwrap();
		}
		catch(System.Exception)
		{
			// if the class not found, just ignore it.
			bActEx = false;
		}
	}
	if(string.Compare(sCallOutFlags.Substring(1,1),"y",true) ==0)
	{
		bClientEx = true;
	}
}
//Callout for Application Interface Code:End

oAppCallOut.Dispose();
//COnstructor - Start
if(bActEx == true)
{
	// Each hook gets htContextItems by ref, so the callout can read or replace the context store
	// before the controls exist.
	objActEx.Constructor_Start(ref htContextItems);
}
//COnstructor - Start

//COnstructor - Start
try
{
	ctrlState = new Plf.Ui.Ramco.Utility.ControlState();
	oReportCtrl = new Plf.Ui.Ramco.Utility.EzReport();

	//COnstructor - After AddViewInfo
	if(bActEx == true)
	{
		objActEx.Constructor_After_AddViewInfo(ref htContextItems);
	}

	//COnstructor - After InitializeControls
	if(bActEx == true)
	{
		objActEx.Constructor_After_InitializeControls(ref htContextItems);
	}
	// These go through this class's SetContextValue, which stores them in htContextItems, the
	// dictionary created earlier in the constructor.
	SetContextValue("ICT_COMPONENTNAME", "NCDCN");
	SetContextValue("ICT_COMPONENTDESCRIPTION", "IMS Customer Credit Debit Note");
	SetContextValue("ICT_ACTIVITYNAME", "billtypechange");
	SetContextValue("ICT_ACTIVITYDESCRIPTION", "Bill Type Change");
	SetContextValue("ICT_ILBOCODE", "billtypechange");
	SetContextValue("ICT_ILBODESCRIPTION", "Bill Type Change");

	//COnstructor - End
	if(bActEx == true)
	{
		objActEx.Constructor_End(ref htContextItems);
	}
	//COnstructor - End

	ISessionManager oSMgr;
	// The session must hold an ISessionManager under "SessionManager"; a missing entry leaves
	// oSMgr null and the next call throws, which the catch below wraps.
	oSMgr = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
	IContext oContext = oSMgr.GetContextObject();
	oCustomURL = new Plf.Ui.Ramco.Utility.CustomURL();
	oCustomURL.IsCustomised(ref oContext,"NCDCN","billtypechange", "billtypechange");
	// The definition is loaded before the views are added and the controls are given identities;
	// AddViewInfo runs before InitializeControls.
	LoadILBODefinition("NCDCN","billtypechange","billtypechange");
	AddViewInfo();
	InitializeControls();
}
catch(System.Exception e)
{
	// Rewrapping keeps the message text and keeps the original exception as InnerException.
	throw new System.Exception(e.Message,e);
}
//COnstructor - End
}
private Edit m_conrvwrt_cctxt_component;
private Edit m_conrvwrt_cctxt_ou;
private Edit m_conrvwrt_lctxt_ou;
private Edit m_contxtreportid;
private Edit m_contxtreportparamvalue;
private Edit m_contxtreportpath;
private Edit m_conhdnhdnrt_stcontrol;
private Edit m_conhdnprj_hdn_ctrl;
private Edit m_conitk_date_01;
private Edit m_conitk_date_02;
private Edit m_conitk_datetime_01;
private Edit m_conitk_datetime_02;
private Edit m_conitk_longtext_01;
private Edit m_conitk_numeric_01;
private Edit m_conitk_numeric_02;
private Edit m_conitk_numeric_03;
private Edit m_conitk_numeric_04;
private Combo m_conitk_select_link;
private Edit m_conitk_text_01;
private Edit m_conitk_text_02;
private Edit m_conitk_text_03;
private Edit m_conitk_text_04;
private Edit m_conitk_text_05;
/// <summary>
/// Per-instance context store passed by ref to every callout hook; SetContextValue overwrites
/// existing keys, so each name holds one value.
/// </summary>
private Dictionary<string,object> htContextItems;
/// <summary>
/// Control for the published global variable; its view is added after the base views in
/// AddViewInfo, and it is reset and updated like the other controls.
/// </summary>
private Edit plfrt_glv_ctrlpublish;
/// <summary>
/// Supplies the "ddt" element content appended in GetScreenData for the root tab.
/// </summary>
private Plf.Ui.Ramco.Utility.DataDrivenTask oDDTask;
/// <summary>
/// Releases the control state and dynamic link helpers and nulls them, so repeated calls do
/// nothing; afterwards GetScreenData skips the dynamic link block because oDlink is null.
/// </summary>
public void Clear()
{
	if (ctrlState != null)
	{
		ctrlState.Clear();
		ctrlState = null;
	}
	if (oDlink != null)
	{
		oDlink.Clear();
		oDlink = null;
	}
}
/// <summary>
/// Gives each control its identity name and control type; the three context controls only get
/// views, not identities, here. The callout may alter the exception through
/// InitializeControls_ErrHdlr before it is recorded as ILBO0001 and rethrown.
/// </summary>
private void InitializeControls()
{

	//COnstructor - Start
	if(bActEx == true)
	{
		objActEx.InitializeControls_Start(ref htContextItems);
	}

	//COnstructor - Start	
	try
	{
		plfrt_glv_ctrlpublish.SetIdentity("plfrt_glv_ctrlpublish",ControlType.Text);
		m_contxtreportid.SetIdentity("reportid",ControlType.Text);
		m_contxtreportparamvalue.SetIdentity("reportparamvalue",ControlType.Text);
		m_contxtreportpath.SetIdentity("reportpath",ControlType.Text);
		m_conhdnhdnrt_stcontrol.SetIdentity("hdnhdnrt_stcontrol",ControlType.Text);
		m_conhdnprj_hdn_ctrl.SetIdentity("hdnprj_hdn_ctrl",ControlType.Text);
		m_conitk_date_01.SetIdentity("itk_date_01",ControlType.Text);
		m_conitk_date_02.SetIdentity("itk_date_02",ControlType.Text);
		m_conitk_datetime_01.SetIdentity("itk_datetime_01",ControlType.Text);
		m_conitk_datetime_02.SetIdentity("itk_datetime_02",ControlType.Text);
		m_conitk_longtext_01.SetIdentity("itk_longtext_01",ControlType.LongText);
		m_conitk_numeric_01.SetIdentity("itk_numeric_01",ControlType.Text);
		m_conitk_numeric_02.SetIdentity("itk_numeric_02",ControlType.Text);
		m_conitk_numeric_03.SetIdentity("itk_numeric_03",ControlType.Text);
		m_conitk_numeric_04.SetIdentity("itk_numeric_04",ControlType.Text);
		m_conitk_select_link.SetIdentity("itk_select_link",ControlType.ComboBox);
		m_conitk_text_01.SetIdentity("itk_text_01",ControlType.LongText);
		m_conitk_text_02.SetIdentity("itk_text_02",ControlType.Text);
		m_conitk_text_03.SetIdentity("itk_text_03",ControlType.Text);
		m_conitk_text_04.SetIdentity("itk_text_04",ControlType.Text);
		m_conitk_text_05.SetIdentity("itk_text_05",ControlType.Text);
		
	// iEDKEIExists comes from the base class; the base controls are initialized after the local
	// ones and before the end hook.
	if(iEDKEIExists == true) 
	{
		base.InitializeControls();
	}

	//COnstructor - End
	if(bActEx == true)
	{
		objActEx.InitializeControls_End(ref htContextItems);
	}
	}
	catch(System.Exception e)
	{
		if(bActEx == true)
		{
			objActEx.InitializeControls_ErrHdlr(ref htContextItems,ref e);
		}

		FillMessageObject("billtypechange"
		+ " : InitializeControls()","ILBO0001",e.Message);
		throw new System.Exception(e.Message,e);
	}
}

/// <summary>
/// Clears every local control value and then calls InitializeControls again to restore identities;
/// the three context controls are not cleared, so parent and launching OU values survive a reset.
/// </summary>
public override void ResetControls()
{
	//COnstructor - Start
	if(bActEx == true)
	{
		objActEx.ResetControls_Start(ref htContextItems);
	}

	//COnstructor - Start
	try
	{
		m_contxtreportid.Clear();
		m_contxtreportparamvalue.Clear();
		m_contxtreportpath.Clear();
		m_conhdnhdnrt_stcontrol.Clear();
		m_conhdnprj_hdn_ctrl.Clear();
		m_conitk_date_01.Clear();
		m_conitk_date_02.Clear();
		m_conitk_datetime_01.Clear();
		m_conitk_datetime_02.Clear();
		m_conitk_longtext_01.Clear();
		m_conitk_numeric_01.Clear();
		m_conitk_numeric_02.Clear();
		m_conitk_numeric_03.Clear();
		m_conitk_numeric_04.Clear();
		m_conitk_select_link.Clear();
		m_conitk_text_01.Clear();
		m_conitk_text_02.Clear();
		m_conitk_text_03.Clear();
		m_conitk_text_04.Clear();
		m_conitk_text_05.Clear();
		plfrt_glv_ctrlpublish.Clear();
		InitializeControls();

	//COnstructor - End
	if(bActEx == true)
	{
		objActEx.ResetControls_End(ref htContextItems);
	}
	}
	catch(System.Exception e)
	{
		if(bActEx == true)
		{
			objActEx.ResetControls_ErrHdlr(ref htContextItems,ref e);
		}
		FillMessageObject("billtypechange"
		+ " : ResetControls()","ILBO0002" ,e.Message);
		throw new System.Exception(e.Message,e);
	}
}
/// <summary>
/// Registers one or more views per control with a name, a flag, a data type and two more strings;
/// view names can differ from identity names, e.g. control identity "reportid" has view
/// "txtreportid". The combo gets a display view and an "_hv" view, which PerformTask reads.
/// </summary>
private void AddViewInfo()
{

	//COnstructor - Start
	if(bActEx == true)
	{
		objActEx.AddViewInfo_Start(ref htContextItems);
	}

	//COnstructor - Start
	try
	{
		ISessionManager oSMgr;
		oSMgr = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
		IContext oContext = oSMgr.GetContextObject();
		m_contxtreportid.AddView("txtreportid",false,"char","","");
		m_contxtreportparamvalue.AddView("txtreportparamvalue",false,"char","","");
		m_contxtreportpath.AddView("txtreportpath",false,"char","","");
		m_conhdnhdnrt_stcontrol.AddView("hdnhdnrt_stcontrol",true,"char","","");
		m_conhdnprj_hdn_ctrl.AddView("hdnprj_hdn_ctrl",true,"char","","");
		m_conitk_date_01.AddView("itk_date_01",true,"date","","");
		m_conitk_date_02.AddView("itk_date_02",true,"date","","");
		m_conitk_datetime_01.AddView("itk_datetime_01",true,"date-time","","");
		m_conitk_datetime_02.AddView("itk_datetime_02",true,"date-time","","");
		m_conitk_longtext_01.AddView("itk_longtext_01",true,"char","","");
		// The fifth argument of each numeric view comes from a session context value; the cast
		// keeps a null as null, but a non-string value throws InvalidCastException into the catch.
		m_conitk_numeric_01.AddView("itk_numeric_01",true,"numeric","",((string)oContext.GetContextValue("SCT_ITKPR_1_PRECISION")));
		m_conitk_numeric_02.AddView("itk_numeric_02",true,"numeric","",((string)oContext.GetContextValue("SCT_ITKPR_2_PRECISION")));
		m_conitk_numeric_03.AddView("itk_numeric_03",true,"numeric","",((string)oContext.GetContextValue("SCT_ITKPR_3_PRECISION")));
		m_conitk_numeric_04.AddView("itk_numeric_04",true,"numeric","",((string)oContext.GetContextValue("SCT_ITKPR_4_PRECISION")));
		m_conitk_select_link.AddView("itk_select_link",true,"char","","");
		m_conitk_select_link.AddView("itk_select_link_hv",false,"char","","");
		m_conitk_text_01.AddView("itk_text_01",true,"char","","");
		m_conitk_text_02.AddView("itk_text_02",true,"char","","");
		m_conitk_text_03.AddView("itk_text_03",true,"char","","");
		m_conitk_text_04.AddView("itk_text_04",true,"char","","");
		m_conitk_text_05.AddView("itk_text_05",true,"char","","");
		m_conrvwrt_lctxt_ou.AddView("rvwrt_lctxt_ou",false,"char","","");
		m_conrvwrt_cctxt_ou.AddView("rvwrt_cctxt_ou",false,"char","","");
		m_conrvwrt_cctxt_component.AddView("rvwrt_cctxt_component",false,"char","","");
		
	// Base views are added before the global variable view, so the global control is registered
	// last.
	if(iEDKEIExists == true) 
	{
		base.AddViewInfo();
	}
		//To Initialize Global variable start
		plfrt_glv_ctrlpublish.AddView ("plfrt_glv_ctrlpublish",false,"char","","");

		//To Initialize Global variable end

	//COnstructor - After Context Info
	if(bActEx == true)
	{
		// Both hooks receive the session manager and context by ref, one directly after the other,
		// once all views exist.
		objActEx.AddViewInfo_After_Context(ref htContextItems,ref oSMgr,ref oContext);
	}

	//COnstructor - End
	if(bActEx == true)
	{
		objActEx.AddViewInfo_End(ref htContextItems,ref oSMgr,ref oContext);
	}
	}
	catch(System.Exception e)
	{
		// Unlike most hooks here, no callout error handler runs; the failure is recorded as
		// ILBO0003 and rethrown.
		FillMessageObject("billtypechange"
		+ " : AddViewInfo()","ILBO0003",e.Message);
		throw new System.Exception(e.Message,e);
	}
}

/// <summary>
/// Maps a control id to its field after lowercasing it, so "TxtReportId" matches "txtreportid".
/// Unknown ids go to the base when iEDKEIExists is true; otherwise "Invalid ControlID" is thrown,
/// recorded as ILBO0004 and rethrown wrapped.
/// </summary>
public override IControl GetControl(string sControlID)
{
	//GetControl - Start
	if(bActEx == true)
	{
		// sControlID is passed by ref, so the callout can change which id is looked up.
		objActEx.GetControl_Start(ref htContextItems,ref sControlID);
	}

	//GetControl - Start
	try
	{
		// A null id makes ToLower throw inside the try, so it is reported through the error path
		// as well.
		switch(sControlID.ToLower())
		{
			case "txtreportid":
				return m_contxtreportid;
			case "txtreportparamvalue":
				return m_contxtreportparamvalue;
			case "txtreportpath":
				return m_contxtreportpath;
			case "hdnhdnrt_stcontrol":
				return m_conhdnhdnrt_stcontrol;
			case "hdnprj_hdn_ctrl":
				return m_conhdnprj_hdn_ctrl;
			case "itk_date_01":
				return m_conitk_date_01;
			case "itk_date_02":
				return m_conitk_date_02;
			case "itk_datetime_01":
				return m_conitk_datetime_01;
			case "itk_datetime_02":
				return m_conitk_datetime_02;
			case "itk_longtext_01":
				return m_conitk_longtext_01;
			case "itk_numeric_01":
				return m_conitk_numeric_01;
			case "itk_numeric_02":
				return m_conitk_numeric_02;
			case "itk_numeric_03":
				return m_conitk_numeric_03;
			case "itk_numeric_04":
				return m_conitk_numeric_04;
			case "itk_select_link":
				return m_conitk_select_link;
			case "itk_text_01":
				return m_conitk_text_01;
			case "itk_text_02":
				return m_conitk_text_02;
			case "itk_text_03":
				return m_conitk_text_03;
			case "itk_text_04":
				return m_conitk_text_04;
			case "itk_text_05":
				return m_conitk_text_05;
			case "plfrt_glv_ctrlpublish"://To get Global control start
				return plfrt_glv_ctrlpublish;
			//To get Global Control end
		
			case "rvwrt_cctxt_component":
				return m_conrvwrt_cctxt_component;
		
			case "rvwrt_cctxt_ou":
				return m_conrvwrt_cctxt_ou;
		
			case "rvwrt_lctxt_ou":
				return m_conrvwrt_lctxt_ou;
			default:
				//GetControl - KEI Begins
				if(iEDKEIExists == true) 
				{
					return base.GetControl(sControlID);
				}
				throw new System.Exception("Invalid ControlID");
				//GetControl - KEI ENds
	}
	}
	catch(System.Exception e)
	{
		if(bActEx == true)
		{
			objActEx.GetControl_ErrHdlr(ref htContextItems,ref sControlID,ref e);
		}
		FillMessageObject("billtypechange"
		+ " : GetControl(sControlID = \""
		+ sControlID + "\")", "ILBO0004",e.Message);
		throw new System.Exception(e.Message,e);
	}
}

/// <summary>
/// Data items are resolved by priority: control extensions when bCE is true, then dynamic links
/// when bLink is true, then the base class, and otherwise an empty string. With bCE true, neither
/// links nor base are consulted.
/// </summary>
public override string GetDataItem(string sLinkID, string sDataItemName, long nInstance)
{
	//GetDataItem - Start
	try
{
	if(bActEx == true)
	{
		objActEx.GetDataItem_Start(ref sLinkID,ref sDataItemName,ref nInstance,ref htContextItems);
	}

	if (bCE)  
	{
		return oCE.GetCEDataItem(this, "billtypechange"
		,"billtypechange", sLinkID, sDataItemName, nInstance);
	}
	if (bLink)  
	{
		return oDlink.GetDynamicLinkDataItem(this, "billtypechange"
		,"billtypechange", sLinkID, sDataItemName, nInstance);
	}


	//GetDataItem - KEI Begins
	
	if(iEDKEIExists == true) 
	{
		return base.GetDataItem(sLinkID, sDataItemName, nInstance);
	}
	//GetDataItem - KEI ENds

	return("");
}
	catch(System.Exception e)
	{
		if(bActEx == true)
		{
			objActEx.GetDataItem_ErrHdlr(ref sLinkID,ref sDataItemName,ref nInstance,ref htContextItems,ref e);
		}
		FillMessageObject("billtypechange"
		+ " : GetDataItem(sLinkID = \"" + sLinkID
		+ "\", sDataItemName = \"" + sDataItemName
		+ "\", nInstance = " + nInstance
		+ ")" ,"ILBO0005",e.Message);
		throw new System.Exception(e.Message,e);
	}
}

/// <summary>
/// Same priority as GetDataItem: control extensions, then dynamic links, then base, and 0 when none
/// apply.
/// </summary>
public override long GetDataItemInstances(string sLinkID, string sDataItemName)
{
	//GetDataItemInstances - Start
	try
   {
	if(bActEx == true)
	{
		objActEx.GetDataItemInstances_Start(ref sLinkID,ref sDataItemName,ref htContextItems);
	}

	   if (bCE)  
	  {
		  return  oCE.GetCEDataItemIntstances(this
		  , "billtypechange"
		  , "billtypechange", sLinkID, sDataItemName);
		} 
		if (bLink)  
		{
			return oDlink.GetDynamicLinkDataItemIntstances(this
			, "billtypechange"
			, "billtypechange", sLinkID, sDataItemName);
		} 

	//GetDataItem - KEI Begins
	
	if(iEDKEIExists == true) 
	{
		return base.GetDataItemInstances(sLinkID,sDataItemName);
	}
	//GetDataItem - KEI ENds

	return(0);
	}
	catch(System.Exception e)
	{
		FillMessageObject("billtypechange"
		+ " : GetDataItemInstances(sLinkID = \"" + sLinkID
		+ "\", sDataItemName = \"" + sDataItemName
		+ "\")" ,"ILBO0006",e.Message);
		throw new System.Exception(e.Message,e);
	}
}
 

/// <summary>
/// Unlike the getters, writes are not exclusive: the base runs first when iEDKEIExists is true, and
/// then control extensions and dynamic links each receive the value when their flags are set.
/// </summary>
public override void SetDataItem(string sLinkID, string sDataItemName, long nInstance, string sValue)
{
	//SetDataItem - Start
	try
	{
	if(bActEx == true)
	{
		objActEx.SetDataItem_Start(ref sLinkID,ref sDataItemName,ref nInstance,ref sValue,ref htContextItems);
	}

	//SetDataItem - KEI Begins
	
	if(iEDKEIExists == true) 
	{
		 base.SetDataItem(sLinkID,sDataItemName,nInstance,sValue);
	}
	//SetDataItem - KEI ENds

	if (bCE)  
	{
		oCE.SetCEDataItem (this, "billtypechange"
		, "billtypechange", sLinkID, sDataItemName, nInstance, sValue);
	} 
	if (bLink)  
	{
		oDlink.SetDynamicLinkDataItem (this, "billtypechange"
		, "billtypechange", sLinkID, sDataItemName, nInstance, sValue);
	} 
	}
	catch(System.Exception e)
	{
		FillMessageObject("billtypechange"
		+ " : SetDataItem(sLinkID = \"" + sLinkID
		+ "\", sDataItemName = \"" + sDataItemName
		+ "\", nInstance = " + nInstance
		+ ", sValue = \"" + sValue
		+ "\")","ILBO0007",e.Message);
		throw new System.Exception(e.Message,e);
	}
}

/// <summary>
/// Returns the base variable when iEDKEIExists is true and null otherwise; the callout only sees
/// the name, which it may change by ref.
/// </summary>
public override IGlobalVariable GetVariable(string sVariable)
{
	//GetVariable - Start
	try
	{
	if(bActEx == true)
	{
		objActEx.GetVariable(ref sVariable,ref htContextItems);
	}

	//GetControl - KEI Begins
	if(iEDKEIExists == true) 
	{
		return base.GetVariable(sVariable);
	}
	//GetControl - KEI ENds

		return (null);
	}
		catch(System.Exception e)
	{
		FillMessageObject("billtypechange"
		+ " : GetVariable(sVariable = \"" + sVariable
		+ "\")" , "ILBO0008",e.Message);
		throw new System.Exception(e.Message,e);
	}
}


/// <summary>
/// Runs a task for an event and returns whether the framework handled it. sTargetURL is set first
/// so the out parameter is assigned on every path. Event names are matched case-sensitively, unlike
/// control ids in GetControl. Errors are recorded as ILBO0009 and turn into a false return instead
/// of an exception.
/// </summary>
public override bool PerformTask(string sControlID, string sEventName, string sEventDetails, out string sTargetURL)
{
	sTargetURL = string.Empty;

	//PerformTask - Start
	string sReportID			= string.Empty;
	string sReportParamValue	= string.Empty;
	string sReportPath			= string.Empty;
	long nSessionInstance		= 0;
	bool bFrameworkPerformTask	= false;
	IDataBroker oDataBroker; 
	IScreenObjectLauncher oAppLauncher;
	IMessage oMessage; 
	IReportManager oReportManager; 
	IContext oContextManager; 

	try
{
	if(bActEx == true)
	{
		objActEx.PerformTask_Start(sControlID,sEventName,sEventDetails,ref sTargetURL,ref htContextItems);
	}
	// The control-extension link id and dynamic event name are cleared before dispatch, so values
	// from an earlier task cannot leak into this one.
	if (bCE)  
	{
		SetContextValue("ICT_CONTROLEXT_LINKID","");
	} 
	if (bLink)  
	{
		SetContextValue("ICT_DYNAMIC_EVENTNAME","");
	} 
	nSessionInstance		= 0; 
	bFrameworkPerformTask	= false;
	ISessionManager oSMgr;
	oSMgr			= (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
	oDataBroker 	= oSMgr.GetDataBroker();
	oAppLauncher	= oSMgr.GetScreenObjectLauncher();	
	oMessage		= oSMgr.GetMessageObject();
	// Report manager and context manager come from the same GetContextObject call, one cast to
	// IReportManager.
	oReportManager	= (IReportManager)oSMgr.GetContextObject();
	oContextManager = oSMgr.GetContextObject();

	switch(sEventName)
	{
		// Report flow: mark the last task as a link, subscribe a link to the report screen,
		// compute report id, parameter value and path, put them into the three hidden controls,
		// bind each read-only to the link, and then launch to get the target URL.
		case "tskstdezreport":	//default method to open report
			oContextManager.SetContextValue("SCT_LASTTASK_TYPE", "LINK");
			// The session instance returned here keys the three SubscribeData calls that follow.
			nSessionInstance = oDataBroker.SubscribeLink("billtypechange", "billtypechange", "ezreports", "ezreports", "12429");
			oReportCtrl.PopulateReportParameter(this,"NCDCN", "billtypechange", "billtypechange", sEventDetails, ref sReportID, ref sReportParamValue, ref sReportPath);
			m_contxtreportid.SetControlValue("txtreportid", sReportID);
			m_contxtreportparamvalue.SetControlValue("txtreportparamvalue", sReportParamValue);
			m_contxtreportpath.SetControlValue("txtreportpath", sReportPath);
			// The controls are filled before the subscriptions that name them.
			oDataBroker.SubscribeData(nSessionInstance, "reportid", FlowAttribute.ReadOnly, false, "billtypechange", "txtreportid", "txtreportid");
			oDataBroker.SubscribeData(nSessionInstance, "reportparamvalue", FlowAttribute.ReadOnly, false, "billtypechange", "txtreportparamvalue", "txtreportparamvalue");
			oDataBroker.SubscribeData(nSessionInstance, "reportpath", FlowAttribute.ReadOnly, false, "billtypechange", "txtreportpath", "txtreportpath");
			sTargetURL = oAppLauncher.LaunchScreenObject("ezreports", "ezreports", "billtypechange", "billtypechange", sControlID);
			bFrameworkPerformTask = true;
			break;
		// With control extensions enabled, the result of ExecuteCETask is returned and the callout
		// end hook is skipped; otherwise the end hook runs and the task counts as handled.
		case "tskstdclink":
		sTargetURL = string.Empty;
		if (bCE) 
		{
			bFrameworkPerformTask = oCE.ExecuteCETask(this
			,"billtypechange","billtypechange",sControlID,sEventDetails, ref sTargetURL);
			break;
		}
		if(bActEx == true)
		{
			objActEx.PerformTask_End(sControlID,sEventName,sEventDetails,ref sTargetURL,ref htContextItems,ref oContextManager,ref oSMgr,ref oMessage,ref oAppLauncher,ref oDataBroker,ref bFrameworkPerformTask);
		}
			// Whatever PerformTask_End leaves in bFrameworkPerformTask is replaced here, so this
			// path returns true.
			bFrameworkPerformTask = true;
			break;
		case "tskstdlink":
		sTargetURL = string.Empty;
		if (bLink) 
		{
			// The hidden "_hv" value of the selected combo item is the link task id; it is stored
			// as the dynamic event name and passed to ExecuteDynamicLinkTask. GetScreenData fills
			// these hidden values with task ids.
			SetContextValue("ICT_DYNAMIC_EVENTNAME",m_conitk_select_link.GetControlValue("itk_select_link_hv"));
			bFrameworkPerformTask = oDlink.ExecuteDynamicLinkTask("billtypechange"
			,"billtypechange",sControlID,m_conitk_select_link.GetControlValue("itk_select_link_hv"),string.Empty, ref sTargetURL);
			break;
		}
		if(bActEx == true)
		{
			objActEx.PerformTask_End(sControlID,sEventName,sEventDetails,ref sTargetURL,ref htContextItems,ref oContextManager,ref oSMgr,ref oMessage,ref oAppLauncher,ref oDataBroker,ref bFrameworkPerformTask);
		}
			bFrameworkPerformTask = true;
			break;
		// Unknown events go to the base when iEDKEIExists is true; otherwise the callout end hook
		// runs and true is returned.
		default://To find appropriate EventName
		if(iEDKEIExists == true) 
		{
			bFrameworkPerformTask = base.PerformTask(sControlID,sEventName,sEventDetails,out sTargetURL);
			break;
		}
		if(bActEx == true)
		{
			objActEx.PerformTask_End(sControlID,sEventName,sEventDetails,ref sTargetURL,ref htContextItems,ref oContextManager,ref oSMgr,ref oMessage,ref oAppLauncher,ref oDataBroker,ref bFrameworkPerformTask);
		}
			bFrameworkPerformTask = true;
			break;
	}
	return(bFrameworkPerformTask);
}
catch(System.Exception e)
{
	if(bActEx == true)
	{
		objActEx.PerformTask_ErrHdlr(sControlID,sEventName,sEventDetails,ref sTargetURL,ref htContextItems,ref e);
	}

	FillMessageObject("billtypechange"
	+ " : PerformTask(sControlID = \"" + sControlID 
	+ "\",  sEventName = \"" + sEventName 
	+ "\", sEventDetails = \"" + sEventDetails + "\")",
	"ILBO0009",e.Message);
	return(false);
}
}

//Peform Task -- Begin
public override System.IAsyncResult BeginPerformTask(AsyncCallback cb,VWRequestState reqState) 
{
	//PerformTask - Start
	string sReportID			= string.Empty;
	// Asynchronous start of a task, keyed on reqState.TaskName. Only the report task starts real
	// work here; the link tasks complete at once and do their work in EndPerformTask.
	string sReportParamValue	= string.Empty;
	string sReportPath			= string.Empty;
	long nSessionInstance		= 0;
	System.IAsyncResult ar;
	try
	{
		if(bActEx == true)
		{
		    objActEx.BeginPerformTask_Start(cb,reqState,ref htContextItems);
		}
		if (bCE)  
		{
			SetContextValue("ICT_CONTROLEXT_LINKID","");
		} 
		if (bLink)  
		{
			SetContextValue("ICT_DYNAMIC_EVENTNAME","");
		} 
		nSessionInstance		= 0; 
		ISessionManager oSMgr;
		oSMgr			= (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
		IDataBroker oDataBroker 	= oSMgr.GetDataBroker();
		IScreenObjectLauncher oAppLauncher	= oSMgr.GetScreenObjectLauncher();	
		IMessage oMessage			= oSMgr.GetMessageObject();
		IReportManager oReportManager = (IReportManager)oSMgr.GetContextObject(); 
		IContext oContextManager = oSMgr.GetContextObject(); 

		switch(reqState.TaskName)
		{
			// Mirrors the synchronous report flow, but instead of taking a URL it sets traversal
			// on reqState and starts the launch asynchronously; EndPerformTask finishes it with
			// EndLaunchScreenObject.
			case "tskstdezreport":	//default method to open report
				oContextManager.SetContextValue("SCT_LASTTASK_TYPE", "LINK");
				nSessionInstance = oDataBroker.SubscribeLink("billtypechange", "billtypechange", "ezreports", "ezreports", "12429");
				oReportCtrl.PopulateReportParameter(this,"NCDCN", "billtypechange", "billtypechange", reqState.EventDetails, ref sReportID, ref sReportParamValue, ref sReportPath);
				m_contxtreportid.SetControlValue("txtreportid", sReportID);
				m_contxtreportparamvalue.SetControlValue("txtreportparamvalue", sReportParamValue);
				m_contxtreportpath.SetControlValue("txtreportpath", sReportPath);
				oDataBroker.SubscribeData(nSessionInstance, "reportid", FlowAttribute.ReadOnly, false, "billtypechange", "txtreportid", "txtreportid");
				oDataBroker.SubscribeData(nSessionInstance, "reportparamvalue", FlowAttribute.ReadOnly, false, "billtypechange", "txtreportparamvalue", "txtreportparamvalue");
				oDataBroker.SubscribeData(nSessionInstance, "reportpath", FlowAttribute.ReadOnly, false, "billtypechange", "txtreportpath", "txtreportpath");
				//set traversal properties for launching target screen
				reqState.SetTraversal("ezreports", "ezreports", "billtypechange", "billtypechange");
				//launch screenobject asynchronously by calling the appropriate method on IScreenObjectLauncher
				ar = oAppLauncher.BeginLaunchScreenObject(cb,reqState);
				break;
			case "tskstdclink":
			// Completes immediately with a new response state; EndPerformTask later runs the
			// control-extension task and writes its URL into this response state.
			ar = oSMgr.SetAsyncCompleted(new VWResponseState());
				break;
			case "tskstdlink":
			ar = oSMgr.SetAsyncCompleted(new VWResponseState());
				break;
			default://To find appropriate EventName
			if(iEDKEIExists == true) 
			{
				ar = base.BeginPerformTask(cb, reqState);
				break;
			}
			// Completes with a null response state; EndPerformTask's default branch does not read
			// it.
			ar = oSMgr.SetAsyncCompleted(null);
				break;
		}
		return(ar);
	}
	catch(System.Exception e)
	{
		if(bActEx == true)
		{
			objActEx.BeginPerformTask_ErrHdlr(cb,reqState,ref htContextItems,ref e);
		}

		FillMessageObject("billtypechange"
		+ " : BeginPerformTask(sControlID = \"" + reqState.Control
		+ "\",  sEventName = \"" + reqState.EventName
		+ "\", sEventDetails = \"" + reqState.EventDetails + "\")",
		"ILBO0009",e.Message);
		// The caught exception is rethrown as is rather than wrapped, after being recorded as
		// ILBO0009.
		throw e;
	}
}
//Populate Task -- End


public override System.Boolean EndPerformTask(System.IAsyncResult ar)
{
	// ar is expected to be a VWAsyncResult whose AsyncState is the VWRequestState passed to
	// BeginPerformTask.
	VWAsyncResult objResult = ar as VWAsyncResult;
	VWRequestState reqState = objResult.AsyncState as VWRequestState;
	VWResponseState oVWState	=null;
	try
{
	if (bCE)  
	{
		SetContextValue("ICT_CONTROLEXT_LINKID","");
	}
	if (bLink)  
	{
		SetContextValue("ICT_DYNAMIC_EVENTNAME","");
	}

	bool bFrameworkPerformTask	= false;
	ISessionManager oSMgr;
	oSMgr			= (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
	IDataBroker oDataBroker 	= oSMgr.GetDataBroker();
	IScreenObjectLauncher oAppLauncher	= oSMgr.GetScreenObjectLauncher();	
	IMessage oMessage			= oSMgr.GetMessageObject();
	IReportManager oReportManager = (IReportManager)oSMgr.GetContextObject(); 
	IContext oContextManager = oSMgr.GetContextObject(); 
	//Check for the usercontrol event
	oVWState = objResult.ResponseState; 

	switch(reqState.TaskName)
	{
		// Completes the screen launch started in BeginPerformTask.
		case "tskstdezreport":
			oAppLauncher.EndLaunchScreenObject(ar);
			bFrameworkPerformTask = true;
			break;
		case "tskstdclink":
		string outTargetURL = string.Empty;
			if (bCE)  
			{
				oCE.ExecuteCETask(this
				,"billtypechange","billtypechange",reqState.Control
				,reqState.EventDetails, ref outTargetURL);
				// The URL computed by the control-extension task reaches the caller only through
				// the response state, since ExecuteCETask's return value is not kept here.
				oVWState.TargetURL = outTargetURL;
			}
				bFrameworkPerformTask = true;
			break;
		case "tskstdlink":
		string outlinkTargetURL = string.Empty;
			if (bLink)  
			{
				SetContextValue("ICT_DYNAMIC_EVENTNAME",m_conitk_select_link.GetControlValue("itk_select_link_hv"));
				oDlink.ExecuteDynamicLinkTask("billtypechange"
				,"billtypechange",reqState.Control,m_conitk_select_link.GetControlValue("itk_select_link_hv"),string.Empty, ref outlinkTargetURL);
				// Same as the control-extension branch: the link URL is returned through
				// oVWState.TargetURL.
				oVWState.TargetURL = outlinkTargetURL;
			}
				bFrameworkPerformTask = true;
			break;
		default://To find appropriate EventName 
		if(iEDKEIExists == true) 
		{
			bFrameworkPerformTask = base.EndPerformTask(ar);
			break;
		}
		if(bActEx == true)
		{
			objActEx.EndPerformTask_End(ar,ref htContextItems,ref oContextManager,ref oSMgr,ref oMessage,ref oAppLauncher,ref oDataBroker,ref bFrameworkPerformTask);
		}			
			bFrameworkPerformTask = true;
			break;
	}
	return(bFrameworkPerformTask);
}
catch(System.Exception e)
{
	if(bActEx == true)
	{
		objActEx.EndPerformTask_ErrHdlr (ar,ref htContextItems,ref e);
	}
	FillMessageObject("billtypechange"
	+ " : PerformTask(sControlID = \"" + reqState.Control
	+ "\",  sEventName = \"" + reqState.EventName
	+ "\", sEventDetails = \"" + reqState.EventDetails + "\")",
	"ILBO0009",e.Message);
	// As in PerformTask, failures become a false return after the message is recorded.
	return(false);
}
}


/// <summary>
/// Copies posted screen XML into the controls. For the root tab ("") the attributes fc, ihsp and
/// ivsp go into context; other tabs go to the base. Then every child of the first child node names
/// a control in its "n" attribute and is passed to that control's UpdateControlData.
/// </summary>
public override void UpdateScreenData(string sTabName,System.Xml.XmlNode nodeScreenInfo)
{

	//UpdateScreenData - Start
	XmlNode aXNode;
	XmlNode mXNode;
	try
	{
		if(bActEx == true)
		{
			objActEx.UpdateScreenData_Start(ref sTabName,ref nodeScreenInfo,ref htContextItems);
		}

		ISessionManager oSMgr;
		oSMgr = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
		IContext oContext = oSMgr.GetContextObject();
		// sCurrentTask is read from context but not used later in this method.
		string sCurrentTask = (string) oContext.GetContextValue("SCT_CURRENT_TASK");

	switch(sTabName.ToLower())
	{
		case "":

			//UpdateScreenData - Inside SelectCase - TabName-Start
			if(bActEx == true)
			{
				objActEx.UpdateScreenData_Inside_SelectCase_TabName(ref sTabName,ref nodeScreenInfo,ref htContextItems);
			}

			// These are read back in GetScreenData, which emits them again and resets the two
			// scroll values to "0". A missing attribute makes .Value throw inside the try.
			SetContextValue("ICT_FOCUSCONTROL",nodeScreenInfo.Attributes["fc"].Value);
			SetContextValue("ICT_ILBOHSP",nodeScreenInfo.Attributes["ihsp"].Value);
			SetContextValue("ICT_ILBOVSP",nodeScreenInfo.Attributes["ivsp"].Value);
		break;
		default:
			base.UpdateScreenData(sTabName,nodeScreenInfo);
			break;
	}
	// The control loop runs for every tab, including ones the base handled above; a node without
	// children makes this null and the loop throws into the catch.
	aXNode = nodeScreenInfo.ChildNodes[0];
	for(int i=0;i<aXNode.ChildNodes.Count;i++)
	{
		mXNode = aXNode.ChildNodes[i];
		switch (mXNode.Attributes["n"].Value)
		{
			// Report hidden controls and the three context controls have no case here, so they
			// reach the default branch and go to the base or raise "Invalid ControlID".
			case "hdnhdnrt_stcontrol":
			m_conhdnhdnrt_stcontrol.UpdateControlData(mXNode);
				break;
			case "hdnprj_hdn_ctrl":
			m_conhdnprj_hdn_ctrl.UpdateControlData(mXNode);
				break;
			case "itk_date_01":
			m_conitk_date_01.UpdateControlData(mXNode);
				break;
			case "itk_date_02":
			m_conitk_date_02.UpdateControlData(mXNode);
				break;
			case "itk_datetime_01":
			m_conitk_datetime_01.UpdateControlData(mXNode);
				break;
			case "itk_datetime_02":
			m_conitk_datetime_02.UpdateControlData(mXNode);
				break;
			case "itk_longtext_01":
			m_conitk_longtext_01.UpdateControlData(mXNode);
				break;
			case "itk_numeric_01":
			m_conitk_numeric_01.UpdateControlData(mXNode);
				break;
			case "itk_numeric_02":
			m_conitk_numeric_02.UpdateControlData(mXNode);
				break;
			case "itk_numeric_03":
			m_conitk_numeric_03.UpdateControlData(mXNode);
				break;
			case "itk_numeric_04":
			m_conitk_numeric_04.UpdateControlData(mXNode);
				break;
			case "itk_select_link":
			m_conitk_select_link.UpdateControlData(mXNode);
				break;
			case "itk_text_01":
			m_conitk_text_01.UpdateControlData(mXNode);
				break;
			case "itk_text_02":
			m_conitk_text_02.UpdateControlData(mXNode);
				break;
			case "itk_text_03":
			m_conitk_text_03.UpdateControlData(mXNode);
				break;
			case "itk_text_04":
			m_conitk_text_04.UpdateControlData(mXNode);
				break;
			case "itk_text_05":
			m_conitk_text_05.UpdateControlData(mXNode);
				break;
			case "plfrt_glv_ctrlpublish":
			plfrt_glv_ctrlpublish.UpdateControlData(mXNode);
				break;
		//UpdateScreenData - KEI Begins
		
		    default:
			if(iEDKEIExists == true) 
			{
				base.UpdateControlData(mXNode);
				break;
			}
			throw new System.Exception("Invalid ControlID");
			//UpdateScreenData - KEI ENds
		}
	}

	//UpdateScreenData - End
	if(bActEx == true)
	{
		objActEx.UpdateScreenData_End(ref sTabName, ref nodeScreenInfo ,ref htContextItems);
	}
	}
	catch(System.Exception e)
	{
		if(bActEx == true)
		{
			objActEx.UpdateScreenData_ErrHdlr(ref sTabName, ref nodeScreenInfo ,ref htContextItems, ref e);
		}
		FillMessageObject("billtypechange"
		+ " : UpdateScreenData(sTabName = \"" + sTabName
		+ "\", nodeScreenInfo =\"" + nodeScreenInfo.OuterXml
		+ "\")","ILBO0010",e.Message);
		throw new System.Exception(e.Message,e);
	}
}

/// <summary>
/// Clears the control state, then pulls global variables into this screen through the data broker.
/// A failure in that transfer is swallowed by the inner catch, so the end hook and base still run.
/// Returns the base result when iEDKEIExists is true, otherwise true.
/// </summary>
public override bool PreProcess1()
{
	try
	{
	if(ctrlState!= null)
	{
		ctrlState.Clear();
	}

	//PreProcess1 - Start
	if(bActEx == true)
	{
		objActEx.PreProcess1_Start(ref htContextItems);
	}

	try
	{
		IDataBroker oDataBroker; 
		ISessionManager oSMgr;
		oSMgr = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"]; 
		oDataBroker = oSMgr.GetDataBroker();

		//Intialize To Global Variables start

		oDataBroker.Transfer(TransferDirection.In,"billtypechange","billtypechange");//application code through which the global variables need to be fetched

		//Intialize To Global Variables end
	}
	catch(System.Exception)
	{

	}

	//PreProcess1 - End
	if(bActEx == true)
	{
		objActEx.PreProcess1_End(ref htContextItems);
	}

	//PreProcess1 - KEI Begins
	if(iEDKEIExists == true) 
	{
		return(base.PreProcess1());
	}
	//PreProcess1 - KEI ENds
	
	return (true);

	//PreProcess1 - End
	}
	catch(System.Exception e)
	{
		if(bActEx == true)
		{
			objActEx.PreProcess1_ErrHdlr(ref htContextItems,ref e);
		}

		FillMessageObject("billtypechange"
		+ " : PreProcess1()","ILBO0011",e.Message);
		throw new System.Exception(e.Message,e);
	}
}

/// <summary>
/// Runs only the start and end hooks and the base step; the data broker is fetched and not used
/// further here, and the base result is ignored in favour of true.
/// </summary>
public override bool PreProcess2()
{

	//PreProcess2 - Start
	try
{
	if(bActEx == true)
	{
		objActEx.PreProcess2_Start(ref htContextItems);
	}

	ISessionManager oSMgr;
	oSMgr = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"]; 
	oSMgr.GetDataBroker();


	//PreProcess2 - End
	if(bActEx == true)
	{
		objActEx.PreProcess2_End(ref htContextItems);
	}

	//PreProcess2 - KEI Begins
	if(iEDKEIExists == true) 
	{
		base.PreProcess2();
	}
	//PreProcess2 - KEI ENds
	return(true);
}
catch(System.Exception e)
{
	if(bActEx == true)
	{
		objActEx.PreProcess2_ErrHdlr(ref htContextItems,ref e);
	}
	FillMessageObject("billtypechange"
	+ " : PreProcess2()","ILBO0012",e.Message);
	throw new System.Exception(e.Message,e);
}
}

/// <summary>
/// Only the base class can start this phase; without iEDKEIExists the thrown message is recorded as
/// ILBO0012 and rethrown wrapped. It uses the same PreProcess2_Start hook as the synchronous
/// version.
/// </summary>
public override System.IAsyncResult BeginPreProcess2(AsyncCallback cb,VWRequestState reqState)
{
	//PreProcess2 - Start
	try
	{
	if(bActEx == true)
	{
		objActEx.PreProcess2_Start(ref htContextItems);
	}

	//PreProcess2 - KEI Begins
	if(iEDKEIExists == true) 
	{
		return (base.BeginPreProcess2(cb,reqState));
	}
	//PreProcess2 - KEI ENds
		throw new System.Exception("//No Initialization Tasks are defined for the ILBO.");

	//PreProcess2 - End
	}
	catch(System.Exception e)
	{
		if(bActEx == true)
		{
			objActEx.PreProcess2_ErrHdlr(ref htContextItems,ref e);
		}
		FillMessageObject("billtypechange"
		+ " : BeginPreProcess2()","ILBO0012",e.Message);
		throw new System.Exception(e.Message,e);
}
}


/// <summary>
/// Calls PreProcess2_Start again before completing, then PreProcess2_End; the base result is
/// ignored and true is returned.
/// </summary>
public override bool EndPreProcess2(System.IAsyncResult ar)
{
	//PreProcess2 - Start
	try
	{
	if(bActEx == true)
	{
		objActEx.PreProcess2_Start(ref htContextItems);
	}
	ISessionManager oSMgr;
	oSMgr = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"]; 
	oSMgr.GetDataBroker();


//PreProcess2 - KEI Begins
	if(iEDKEIExists == true) 
	{
		base.EndPreProcess2(ar);
	}
	//PreProcess2 - KEI ENds

	//PreProcess2 - End
	if(bActEx == true)
	{
		objActEx.PreProcess2_End(ref htContextItems);
	}
	return(true);
}
catch(System.Exception e)
{
	if(bActEx == true)
	{
		objActEx.PreProcess2_ErrHdlr(ref htContextItems,ref e);
	}
	FillMessageObject("billtypechange"
	+ " : EndPreProcess2()","ILBO0012",e.Message);
	throw new System.Exception(e.Message,e);
}
}

/// <summary>
/// Returns true unless iEDKEIExists is set, in which case the base result is returned as is.
/// </summary>
public override System.Boolean PreProcess3()
{
	bool breturn = false;

	//PreProcess3 -Start
	try
{
	if(bActEx == true)
	{
		objActEx.PreProcess3_Start(ref htContextItems);
	}

	breturn = true;
	//PreProcess3 - KEI Begins
	if(iEDKEIExists == true) 
	{
		breturn = base.PreProcess3();
	}
	//PreProcess3 - KEI ENds
	return(breturn);

//PreProcess3 -End
}
catch(System.Exception e)
{
	if(bActEx == true)
	{
		objActEx.PreProcess3_ErrHdlr(ref htContextItems,ref e);
	}
	FillMessageObject("billtypechange"
	+ " : PreProcess3()","ILBO0013",e.Message);
	throw new System.Exception(e.Message,e);
}
}

/// <summary>
/// As with BeginPreProcess2, only the base can start this phase; otherwise the exception is
/// recorded as ILBO0013 and rethrown.
/// </summary>
public override System.IAsyncResult BeginPreProcess3(AsyncCallback cb,VWRequestState reqState)
{
	//PreProcess3 - Start
	try
	{
	if(bActEx == true)
	{
		objActEx.PreProcess3_Start(ref htContextItems);
	}

	//PreProcess3 - KEI Begins
	if(iEDKEIExists == true) 
	{
		return(base.BeginPreProcess3(cb,reqState));
	}
	//PreProcess3 - KEI ENds
		throw new System.Exception("// No Fetch Tasks are defined for the ILBO."); 

	//PreProcess3 - End
	}
	catch(System.Exception e)
	{
		if(bActEx == true)
		{
			objActEx.PreProcess3_ErrHdlr(ref htContextItems,ref e);
		}

		FillMessageObject("billtypechange"
		+ " : BeginPreProcess3()","ILBO0013",e.Message);
		throw new System.Exception(e.Message,e);
	}
}


/// <summary>
/// Calls the PreProcess3_Start hook again on completion and returns the base result when
/// iEDKEIExists is true, otherwise true.
/// </summary>
public override System.Boolean EndPreProcess3(System.IAsyncResult ar)
{
	bool breturn = false;

	//PreProcess3 -Start
	try
	{
	if(bActEx == true)
	{
		objActEx.PreProcess3_Start(ref htContextItems);
	}
	breturn = true;

	//PreProcess3 - KEI Begins
	if(iEDKEIExists == true) 
	{
		 breturn = base.EndPreProcess3(ar);
	}
	//PreProcess3 - KEI ENds

	return(breturn);

	//PreProcess3 -End
	}
	catch(System.Exception e)
	{
		if(bActEx == true)
		{
			objActEx.PreProcess3_ErrHdlr(ref htContextItems,ref e);
		}
		FillMessageObject("billtypechange"
		+ " : EndPreProcess3()","ILBO0013",e.Message);
		throw new System.Exception(e.Message,e);
	}
}

/// <summary>
/// Reads a context value: ICT_PARENTCOMPONENT, ICT_PARENTOU and ICT_LAUNCHINGOU come from their
/// hidden controls, and any other name comes from htContextItems, with null for a missing key. A
/// null name reaches ContainsKey, which throws ArgumentNullException into the catch.
/// </summary>
public override object GetContextValue(string sContextName)
{

	//GetContextValue -Start
	try
	{
	if(bActEx == true)
	{
		objActEx.GetContextValue_Start(ref sContextName,ref htContextItems);
	}

	// Comparisons are ordinal and case-sensitive, so "ict_parentou" is treated as an ordinary
	// dictionary key.
	if(sContextName != "ICT_PARENTOU" && sContextName != "ICT_PARENTCOMPONENT" && sContextName != "ICT_LAUNCHINGOU")
	{
		if(htContextItems.ContainsKey(sContextName))
		{
			return(htContextItems[sContextName]);
		}
		else
		{
			return(null);
		}
	}
	else if(sContextName == "ICT_PARENTCOMPONENT")
	{
		return(m_conrvwrt_cctxt_component.GetControlValue("rvwrt_cctxt_component"));
	}
	else if(sContextName == "ICT_PARENTOU")
	{
		return(m_conrvwrt_cctxt_ou.GetControlValue("rvwrt_cctxt_ou"));
	}
	else if(sContextName == "ICT_LAUNCHINGOU")
	{
		return(m_conrvwrt_lctxt_ou.GetControlValue("rvwrt_lctxt_ou"));
	}
	//GetContextValue -End
	}
	catch(System.Exception e)
	{
		if(bActEx == true)
		{
			objActEx.GetContextValue_ErrHdlr(ref sContextName,ref htContextItems,ref e);
		}
		FillMessageObject("billtypechange"
		+ " : GetContextValue(sContextName = \"" + sContextName
		+ "\")","ILBO0014",e.Message);
		throw new System.Exception(e.Message,e);
	}
	return(null);
}

/// <summary>
/// Stores a context value. Ordinary names overwrite the dictionary entry; the three special names
/// are cast to string and written to their hidden controls, and they return before
/// SetContextValue_End runs. E.g. setting "ICT_PARENTOU" to "X" stores "X" in rvwrt_cctxt_ou, and
/// GetContextValue then returns it from there.
/// </summary>
public override void SetContextValue(string sContextName, object sContextValue)
{

	//SetContextValue -Start
	try
	{
	if(bActEx == true)
	{
		objActEx.SetContextValue_Start(ref sContextName,ref sContextValue,ref htContextItems);
	}

	if(sContextName != "ICT_PARENTOU" && sContextName != "ICT_PARENTCOMPONENT" && sContextName != "ICT_LAUNCHINGOU")
	{
		htContextItems[sContextName] = sContextValue;
	}
	if(sContextName == "ICT_PARENTCOMPONENT")
	{
		// A non-string value makes this cast throw InvalidCastException, which is recorded as
		// ILBO0015 and rethrown.
		m_conrvwrt_cctxt_component.SetControlValue("rvwrt_cctxt_component", (string)sContextValue);
		return;
	}
	else if(sContextName == "ICT_PARENTOU")
	{
		m_conrvwrt_cctxt_ou.SetControlValue("rvwrt_cctxt_ou", (string)sContextValue);
		return;
	}
	else if(sContextName == "ICT_LAUNCHINGOU")
	{
		m_conrvwrt_lctxt_ou.SetControlValue("rvwrt_lctxt_ou", (string)sContextValue);
		return;
	}
	//SetContextValue -End
	if(bActEx == true)
	{
		objActEx.SetContextValue_End(ref sContextName,ref sContextValue,ref htContextItems);
	}
	}
	catch(System.Exception e)
	{
		if(bActEx == true)
		{
			objActEx.SetContextValue_ErrHdlr(ref sContextName,ref sContextValue,ref htContextItems,ref e);
		}
		FillMessageObject("billtypechange"
		+ " : SetContextValue(sContextName = \"" + sContextName
		+ "\", sContextValue = " + sContextValue
		+ ")","ILBO0015",e.Message);
		throw new System.Exception(e.Message,e);
	}
}


/// <summary>
/// Builds the response XML under nodeScreenInfo in a fixed order: "ii" data info, an optional
/// "dlink", "dti", "ci", then per-tab content. For the root tab it adds focus and scroll
/// attributes, renders the link combo and appends optional callout, "st", glossary,
/// control-extension, "ddt" and "dce" elements. Unknown tabs go to the base or throw "Invalid
/// TabName".
/// </summary>
public override void GetScreenData(string sTabName,System.Xml.XmlNode nodeScreenInfo)
{


	//GetScreenData - Start

	try
	{
	if(bActEx == true)
	{
		objActEx.GetScreenData_Start(ref sTabName,ref nodeScreenInfo,ref htContextItems);
	}

	XmlDocument objXMLDoc	= nodeScreenInfo.OwnerDocument;
	ISessionManager oSMgr;
	oSMgr = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
	IContext oContext = oSMgr.GetContextObject();
	IAuthorizedInfoManager authorizedInfo = oSMgr.GetAuthorizedInfoObject(); 	

	//Data Information 
	XmlElement iData		= objXMLDoc.CreateElement("ii");
	nodeScreenInfo.AppendChild(iData);
	// Each render starts with "dst" and the session page status at "0".
	iData.SetAttribute("dst","0");
	oContext.SetContextValue("SCT_SETPAGE_STATUS","0");
	if (sTabName== string.Empty)
	{
		iData.SetAttribute("at",(string)GetContextValue("ICT_ACTIVE_TAB"));
		// Help tracking: when the last task was HELP and a parent exists, "HELP" is copied into
		// ICT_HELPTASK_TYPE only if it is still null. Trace: first render copies "HELP", emits
		// ttype HELP and blanks SCT_LASTTASK_TYPE; the next render skips the copy but still emits
		// HELP. Once "NOTHELP" is stored, it stays.
		if((string)oContext.GetContextValue("SCT_LASTTASK_TYPE")=="HELP" && GetContextValue("ICT_PARENTILBO") != null)
		{
			if(GetContextValue("ICT_HELPTASK_TYPE") == null)
			{
				SetContextValue("ICT_HELPTASK_TYPE", oContext.GetContextValue("SCT_LASTTASK_TYPE"));
			}
		}
		if((string)GetContextValue("ICT_HELPTASK_TYPE") == "HELP")
		{
			iData.SetAttribute("ttype","HELP");
			oContext.SetContextValue("SCT_LASTTASK_TYPE","") ;
		}
		else
		{
			SetContextValue("ICT_HELPTASK_TYPE","NOTHELP");
			iData.SetAttribute("ttype","NOTHELP");
		}
		if(oDlink != null)
		{
			Hashtable htDynamicLink;
			// The login language must be in context; a null value makes ToString throw into the
			// catch.
			htDynamicLink  = oDlink.GetIlboTasks("NCDCN","billtypechange", "billtypechange", oContext.GetContextValue("SCT_LOGINLANGID").ToString() ,string.Empty);
			if (htDynamicLink != null && htDynamicLink.Count > 0)
			{
				// CopyTo starts at index 1 so list items are numbered from 1. With 3 tasks the
				// array has 4 slots, slot 0 unused, and items 1 to 3 get the task id in the hidden
				// view and its text in the visible view. Hashtable key order is unspecified, so
				// the list order can vary.
				int nlInst = htDynamicLink.Count + 1 ;
				string[] sTaskIDs = new string[nlInst] ;
				htDynamicLink.Keys.CopyTo(sTaskIDs,1);
				for(int i = 1 ; i < nlInst ; i++)
				{
					m_conitk_select_link.AddListItem("itk_select_link_hv" , i , sTaskIDs[i]) ;
					m_conitk_select_link.AddListItem("itk_select_link" , i , htDynamicLink[sTaskIDs[i]].ToString()) ;
				}
			}

			XmlNode  oXmlDynamicLinkNode = null ; 
			oXmlDynamicLinkNode =oDlink.GetIlboTaskData("NCDCN","billtypechange", "billtypechange",oContext.GetContextValue("SCT_LOGINLANGID").ToString() ,string.Empty);
			if(oXmlDynamicLinkNode != null)
			{
				// The dynamic link task data is wrapped whole, as outer XML, in a "dlink" element.
				XmlElement oDynamicLink			= nodeScreenInfo.OwnerDocument.CreateElement("dlink");

					oDynamicLink.InnerXml			= oXmlDynamicLinkNode.OuterXml;
					nodeScreenInfo.AppendChild(oDynamicLink);
					
			}

		}	
	}
	//Define Control Output 
	XmlElement dsElement	= objXMLDoc.CreateElement("dti");
	nodeScreenInfo.AppendChild(dsElement);

	//UI Information
	XmlElement displayInfo	= objXMLDoc.CreateElement("ci");
	nodeScreenInfo.AppendChild(displayInfo);

	//Control state related performance improvements
	ctrlState.UpdateTaskDataState("billtypechange", sTabName, string.Empty, "USER", ref nodeScreenInfo);
	// The control state was updated just above, before any tab-specific content is added.
	switch(sTabName.ToLower())
	{
		case "":
			iData.SetAttribute("fc",(string)GetContextValue("ICT_FOCUSCONTROL"));
			iData.SetAttribute("ihsp",(string)GetContextValue("ICT_ILBOHSP"));
			// Each scroll value is emitted once and then reset to "0", so later renders send "0"
			// until UpdateScreenData stores a new value.
			SetContextValue("ICT_ILBOHSP","0");
			iData.SetAttribute("ivsp",(string)GetContextValue("ICT_ILBOVSP"));
			SetContextValue("ICT_ILBOVSP", "0");
			// Only the link combo is rendered here, into the "ci" element.
			m_conitk_select_link.RenderAsXML(RenderType.RenderData,displayInfo);

			//GetScreenData - KEI Begins
			
			if(iEDKEIExists == true) 
			{
				base.GetScreenData(sTabName,nodeScreenInfo);
			}
			//GetScreenData - KEI ENds

			try
			{
				// Load the client scripts for callout - start
				if(bClientEx == true)
				{
					// Everything from here to the end of this case sits inside a try with an empty
					// catch, so a failure in one optional element drops it and the ones after it,
					// and the screen still renders.
					XmlElement scClInt = nodeScreenInfo.OwnerDocument.CreateElement("callout");
					scClInt.SetAttribute("enabled",bClientEx.ToString());
					nodeScreenInfo.AppendChild(scClInt);
				}
				// Load the client scripts for callout - end

			//ML Launch tip start

			string scMLLaunch = string.Empty;

			Plf.Ui.Ramco.Utility.MLLaunchState scMLState = new Plf.Ui.Ramco.Utility.MLLaunchState();

			scMLLaunch = scMLState.GetLaunchContent("NCDCN" , "billtypechange", "billtypechange", sTabName, null);
			
			scMLState.Clear();

			// Unlike the glossary and other elements, "st" is always appended, with empty content
			// when there is no launch text.
			if(string.IsNullOrEmpty(scMLLaunch) == true )
			{
			scMLLaunch = "";
			}

			XmlElement scMLLaunchSt = nodeScreenInfo.OwnerDocument.CreateElement("st");
			
			scMLLaunchSt.InnerXml = scMLLaunch;
			
			nodeScreenInfo.AppendChild(scMLLaunchSt);

			//ML Launch tip end



			//ML Glossary tip start

			string scMLGlossary = string.Empty;

			Plf.Ui.Ramco.Utility.Glossary scMLGlossState = new Plf.Ui.Ramco.Utility.Glossary();

			scMLGlossary = scMLGlossState.GetGlossaryContent("NCDCN" , "billtypechange", "billtypechange", sTabName, (string)oContext.GetContextValue("SCT_LOGINLANGID"),null);

			scMLGlossState.Clear();

			if(string.IsNullOrEmpty(scMLGlossary) == false)
	{
				XmlElement scMLGlossaryGl = nodeScreenInfo.OwnerDocument.CreateElement("glossary");
				scMLGlossaryGl.InnerXml = scMLGlossary;
				nodeScreenInfo.AppendChild(scMLGlossaryGl); 	
			}

	//ML Glossary tip end

			string scCETaskCondition = string.Empty;
			// Control-extension, DDT and client-event elements are appended only when their
			// content is non-empty.
			scCETaskCondition = oCE.GetCEIconDetails("1","NCDCN" ,"billtypechange", "billtypechange", string.Empty);
			if(string.IsNullOrEmpty(scCETaskCondition) == false)
			{
				XmlElement scControlExtension		= nodeScreenInfo.OwnerDocument.CreateElement("controlextensions");
				scControlExtension.InnerXml = scCETaskCondition;
				nodeScreenInfo.AppendChild(scControlExtension);
			}

			//DDT Integration Changes starts
			string sDDT = string.Empty;
			sDDT = oDDTask.GetDDTDetails("1" ,"NCDCN" ,"billtypechange" , "billtypechange");
			if(string.IsNullOrEmpty(sDDT) == false)
			{
				XmlElement xDDT		= nodeScreenInfo.OwnerDocument.CreateElement("ddt");
				xDDT.InnerXml = sDDT;
				nodeScreenInfo.AppendChild(xDDT); 
			}
			// DDT Integration changes ends
			string sclientEvents = string.Empty;
			Plf.Ui.Ramco.Utility.DynamicClientEvent oDyn = new Plf.Ui.Ramco.Utility.DynamicClientEvent();
			sclientEvents = oDyn.GetEventDetails("NCDCN" , "billtypechange", "billtypechange");
			oDyn.Clear(); 

			if(string.IsNullOrEmpty(sclientEvents) == false )
			{
				XmlElement dceInfo = nodeScreenInfo.OwnerDocument.CreateElement("dce");
				dceInfo.InnerXml = sclientEvents;
				nodeScreenInfo.AppendChild(dceInfo);
			}
			}
			catch(System.Exception )
			{
			}

			break;
		default:
			//GetScreenData - KEI Begins
			
			if(iEDKEIExists == true) 
			{
				base.GetScreenData(sTabName,nodeScreenInfo);
				break;
			}
			//GetScreenData - KEI ENds
		throw new System.Exception("Invalid TabName");
	}

	//GetScreenData - -End
	if(bActEx == true)
	{
		// The end hook runs only after tab content has been built without an unhandled error.
		objActEx.GetScreenData_End(ref sTabName,ref nodeScreenInfo,ref htContextItems);
	}
	}
	catch(System.Exception e)
	{
		if(bActEx == true)
		{
			objActEx.GetScreenData_ErrHdlr(ref sTabName,ref nodeScreenInfo,ref htContextItems,ref e);
		}

		FillMessageObject("billtypechange"
		+ " : GetScreenData(sTabName = \"" + sTabName
		+ "\", nodeScreenInfo = \"" + nodeScreenInfo.OuterXml
		+ "\")","ILBO0016",e.Message);
		throw new System.Exception(e.Message,e);
	}
}



/// <summary>
/// Appends a "ci" element, updates control state for the task, and for the root tab adds nothing
/// itself; the base handles other tabs or "Invalid TabName" is thrown. Control-extension and
/// dynamic-link data are written into the same "ci" element after the callout end hook.
/// </summary>
public override void GetTaskData(string sTabName, string sTaskName, System.Xml.XmlNode nodeScreenInfo)
{

	//GetTaskData -Start
	try
	{
		if(bActEx == true)
		{
			objActEx.GetTaskData_Start(ref sTabName,ref sTaskName,ref nodeScreenInfo);
		}

		ISessionManager oSMgr;
		oSMgr = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];

		IContext oContext = oSMgr.GetContextObject();

		XmlDocument objXMLInDoc		= nodeScreenInfo.OwnerDocument;
		XmlElement displayInfo		= objXMLInDoc.CreateElement("ci");
		nodeScreenInfo.AppendChild(displayInfo);
		

		//Control state related performance improvements
		ctrlState.UpdateTaskDataState("billtypechange"
		, sTabName, sTaskName, "USER", ref nodeScreenInfo);

		switch(sTabName.ToLower())
		{
			case "":
				break;
			default:
			//GetTaskData - KEI Begins
			
			if(iEDKEIExists == true) 
			{
				base.GetTaskData(sTabName, sTaskName, nodeScreenInfo);
				break;
			}
			//GetTaskData - KEI ENds
			throw new System.Exception("Invalid TabName");
		}

	//GetTaskData -End
	if(bActEx == true)
	{
		objActEx.GetTaskData_End(ref sTabName,ref sTaskName,ref nodeScreenInfo);
	}
			if (bCE)  
				{
		oCE.GetTaskData(this, sTabName, sTaskName, displayInfo);
				} 
			if (bLink)  
				{
		oDlink.GetTaskData(this, sTabName, sTaskName, displayInfo);
				} 
	}
	catch(System.Exception e)
	{
		if(bActEx == true)
		{
			objActEx.GetTaskData_ErrHdlr(ref sTabName,ref sTaskName,ref nodeScreenInfo,ref e);
		}
		FillMessageObject("billtypechange"
		+ " : GetTaskData(sTabName = \"" + sTabName
		+ "\", sTaskName = \"" + sTaskName
		+ "\",  nodeScreenInfo = \"" + nodeScreenInfo.OuterXml
		+ "\" )","ILBO0017",e.Message);
		throw new System.Exception(e.Message,e);
	}
}

/// <summary>
/// The root tab maps to a fixed page name; other tabs are resolved by the base or rejected.
/// </summary>
public override string GetDisplayURL(string sTabName)
{

	//GetDisplayURL -Start
	try
	{
	if(bActEx == true)
	{
		objActEx.GetDisplayURL_Start(ref sTabName);
	}

	switch(sTabName.ToLower())
	{
		case "":
			return("billtypechange_billtypechange.htm");
		default:
			//GetDisplayURL - KEI Begins
			if(iEDKEIExists == true) 
			{
				return(base.GetDisplayURL(sTabName));
			}
			//GetDisplayURL - KEI ENds
			throw new System.Exception("Invalid TabName");
	}
	}
	catch(System.Exception e)
	{
		if(bActEx == true)
		{
			objActEx.GetDisplayURL_ErrHdlr(ref sTabName,ref e);
		}
		FillMessageObject("billtypechange"
		+ " : GetDisplayURL(sTabName = \"" + sTabName
		+ "\")","ILBO0018",e.Message);
		throw new System.Exception(e.Message,e);
	}
}

/// <summary>
/// This screen has no services of its own: after the start hook it fetches the service executor,
/// does nothing with it and returns true for any name.
/// </summary>
protected override bool ExecuteService(string sServiceName)
{
	//ExecuteService -Start
	try
	{
	if(bActEx == true)
	{
		objActEx.ExecuteService_Start(ref sServiceName);
	}

	ISessionManager oSMgr;
	oSMgr = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
	IServiceExecutor oSrvExec = oSMgr.GetServiceExecutor();


	return(true);
	//ExecuteService -End
	}
	catch(System.Exception e)
	{
		if(bActEx == true)
		{
			objActEx.ExecuteService_ErrHdlr(ref sServiceName,ref e);
		}
		FillMessageObject("billtypechange"
		+ " : ExecuteService(sServiceName = \"" + sServiceName
		+ "\")","ILBO0019",e.Message);
		throw new System.Exception(e.Message,e);
	}
}

/// <summary>
/// Starting a service always throws here; the message uses the service name from reqState cast to
/// VWMsgRequest and is recorded as ILBO0019.
/// </summary>
protected override System.IAsyncResult BeginExecuteService(AsyncCallback cb,VWRequestState reqState)
{
	//ExecuteService -Start
	try
	{
	if(bActEx == true)
	{
		objActEx.BeginExecuteService_Start(cb,reqState);
	}

	throw new System.Exception("No service available for this Ilbo.");
	//ExecuteService -End
	}
	catch(System.Exception e)
	{
		if(bActEx == true)
		{
			objActEx.BeginExecuteService_ErrHdlr(cb,reqState,ref e);
		}
		FillMessageObject("billtypechange"
		+ " : BeginExecuteService(sServiceName = \"" +((VWMsgRequest)reqState).ServiceName
		+ "\")","ILBO0019",e.Message);
		throw new System.Exception(e.Message,e);
	}
}


/// <summary>
/// Returns true without further work once the session lookup succeeds; the request state is only
/// used for the error message.
/// </summary>
protected override bool EndExecuteService(System.IAsyncResult ar)
{
	VWRequestState reqState = ar.AsyncState as VWRequestState;

	//ExecuteService -Start
	try
	{
	ISessionManager oSMgr;
	oSMgr = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
	IServiceExecutor oSrvExec = oSMgr.GetServiceExecutor();

	return(true);
	//ExecuteService -End
	}
	catch(System.Exception e)
	{
		if(bActEx == true)
		{
			objActEx.EndExecuteService_ErrHdlr(ref ar,ref e);
		}

		FillMessageObject("billtypechange"
		+ " : EndExecuteService(sServiceName = \"" + ((VWMsgRequest)reqState).ServiceName
		+ "\")","ILBO0019",e.Message);
		throw new System.Exception(e.Message,e);
	}
}

/// <summary>
/// Records an error through the session message object, after telling the callout. Any exception
/// inside is swallowed, so the caller's rethrow of the original error still happens even if
/// recording fails.
/// </summary>
private void FillMessageObject(string sMethod, string sErrNumber, string sErrMessage)
{
	//FillMessageObject -Start
	try
	{
	if(bActEx == true)
	{
		objActEx.FillMessageObject(sMethod,sErrNumber,sErrMessage);
	}

	ISessionManager oSMgr;
	oSMgr = (ISessionManager)System.Web.HttpContext.Current.Session["SessionManager"];
	IMessage oMessage = oSMgr.GetMessageObject();
	oMessage.AddMessage(sErrNumber, sErrMessage, sMethod, string.Empty, "5");
	//FillMessageObject -End
	}
	catch(System.Exception )
	{
	}
}
}
}
