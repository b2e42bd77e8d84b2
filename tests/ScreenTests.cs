/*
 * Each fact builds a fresh Host and checks one area of the billtypechange screen: rendering from
 * metadata, applying posted data, rejecting unknown controls and tabs, context values held in
 * hidden controls, resetting and releasing controls, services and unknown events, and how failures
 * are recorded. Failures are checked both as thrown exceptions and as entries in the session
 * manager's message list.
 */
using System;
using System.Reflection;
using System.Xml;
using Ramco.VW.RT.State;
using Xunit;

namespace tests
{
	public class ScreenTests
	{
		[Fact]
		public void OpenRendersTheScreenFromItsMetadata()
		{
			Host oHost = new Host();
			Assert.Equal("NCDCN", oHost.oScreen.ComponentName);
			Assert.Equal("Bill Type Change", oHost.oScreen.GetContextValue("ICT_ILBODESCRIPTION"));
			Assert.Equal("billtypechange_billtypechange.htm", oHost.oScreen.GetDisplayURL(""));

			XmlElement oScreenData = oHost.GetScreenData();
			Assert.Equal("NOTHELP", oScreenData.SelectSingleNode("ii/@ttype").Value);
			XmlNode oCombo = oScreenData.SelectSingleNode("ci/c[@n='itk_select_link']");
			// For each dynamic-link task, its id is looked up among the itk_select_link_hv items
			// to get an index n. The itk_select_link item with that same n must show the task's
			// text.
			foreach (XmlElement oTask in oScreenData.SelectNodes("dlink/tasks/t"))
			{
				string sIndex = oCombo.SelectSingleNode("v[@n='itk_select_link_hv']/i[.='" + oTask.GetAttribute("id") + "']/@n").Value;
				Assert.Equal(oTask.InnerText, oCombo.SelectSingleNode("v[@n='itk_select_link']/i[@n='" + sIndex + "']").InnerText);
			}
			Assert.Equal(2, oScreenData.SelectNodes("dlink/tasks/t").Count);
			Assert.Equal("True", oScreenData.SelectSingleNode("callout/@enabled").Value);
			Assert.NotNull(oScreenData.SelectSingleNode("glossary/term[@name='Bill Type']"));
			Assert.NotNull(oScreenData.SelectSingleNode("st/tip"));
			Assert.NotNull(oScreenData.SelectSingleNode("controlextensions/extension[@control='itk_text_02']"));
			Assert.NotNull(oScreenData.SelectSingleNode("ddt/task"));
			Assert.NotNull(oScreenData.SelectSingleNode("dce/event"));
		}

		[Fact]
		public void PostedScreenSetsFocusScrollAndValues()
		{
			Host oHost = new Host();
			oHost.GetScreenData();
			oHost.Post("<c n=\"itk_text_02\">DEBIT</c><c n=\"itk_select_link\">2</c>");
			Assert.Equal("DEBIT", oHost.Value("itk_text_02"));
			Assert.Equal("itk_text_02", oHost.oScreen.GetContextValue("ICT_FOCUSCONTROL"));
			// Picking index 2 in the combo also fills its hidden itk_select_link_hv value.
			Assert.NotEqual(string.Empty, oHost.oScreen.GetControl("itk_select_link").GetControlValue("itk_select_link_hv"));

			// The scroll positions are rendered once, then reset.
			Assert.Equal("40", oHost.GetScreenData().SelectSingleNode("ii/@ivsp").Value);
			Assert.Equal("0", oHost.GetScreenData().SelectSingleNode("ii/@ivsp").Value);
		}

		[Fact]
		public void UnknownPostedControlOrTabFails()
		{
			Host oHost = new Host();
			// Assert.Throws requires the exact type, so the screen throws a plain Exception, not a
			// subclass.
			Exception e = Assert.Throws<Exception>(() => oHost.Post("<c n=\"itk_nothing\">1</c>"));
			Assert.Equal("Invalid ControlID", e.Message);
			Assert.Throws<Exception>(() => oHost.oScreen.UpdateScreenData("tab2", new XmlDocument().CreateElement("scr")));
			Assert.Throws<Exception>(() => oHost.Render(node => oHost.oScreen.GetScreenData("tab2", node)));
			Assert.Throws<Exception>(() => oHost.Render(node => oHost.oScreen.GetTaskData("tab2", "", node)));
			Assert.Equal("Invalid TabName", Assert.Throws<Exception>(() => oHost.oScreen.GetDisplayURL("tab2")).Message);
			// One message per failure above, in call order: the unknown posted control and the
			// tab2 update both record ILBO0010, then GetScreenData, GetTaskData and GetDisplayURL
			// record ILBO0016, ILBO0017 and ILBO0018.
			Assert.Equal(new[] { "ILBO0010", "ILBO0010", "ILBO0016", "ILBO0017", "ILBO0018" }, oHost.Messages.ConvertAll(oMessage => oMessage.Number));
		}

		[Fact]
		public void ParentContextValuesLiveInTheHiddenControls()
		{
			Host oHost = new Host();
			// The two OU values are read back from the hidden controls rvwrt_cctxt_ou and
			// rvwrt_lctxt_ou. Other names keep their value and type, so the int 12 comes back as
			// 12, and a name never set reads as null.
			oHost.oScreen.SetContextValue("ICT_PARENTOU", "OU7");
			oHost.oScreen.SetContextValue("ICT_LAUNCHINGOU", "OU9");
			oHost.oScreen.SetContextValue("ICT_PARENTCOMPONENT", "NCDCN");
			oHost.oScreen.SetContextValue("ICT_CUSTOM", 12);
			Assert.Equal("OU7", oHost.Value("rvwrt_cctxt_ou"));
			Assert.Equal("OU9", oHost.Value("rvwrt_lctxt_ou"));
			Assert.Equal("NCDCN", oHost.oScreen.GetContextValue("ICT_PARENTCOMPONENT"));
			Assert.Equal(12, oHost.oScreen.GetContextValue("ICT_CUSTOM"));
			Assert.Null(oHost.oScreen.GetContextValue("ICT_UNSET"));
		}

		[Fact]
		public void ControlsAreFoundResetRenderedAndReleased()
		{
			Host oHost = new Host();
			// The lookup finds the control under ITK_TEXT_03 even though its value is set and read
			// as itk_text_03.
			oHost.oScreen.GetControl("ITK_TEXT_03").SetControlValue("itk_text_03", "x");
			Assert.Equal("x", oHost.Value("itk_text_03"));
			oHost.oScreen.ResetControls();
			Assert.Equal(string.Empty, oHost.Value("itk_text_03"));
			// After ResetControls, the tskstdlink task data still includes itk_text_03.
			Assert.NotNull(oHost.Render(node => oHost.oScreen.GetTaskData("", "tskstdlink", node)).SelectSingleNode("c[@n='itk_text_03']"));

			// Clear is reached by reflection; after it, the same GetTaskData call throws.
			oHost.oScreen.GetType().GetMethod("Clear").Invoke(oHost.oScreen, null);
			Assert.Throws<Exception>(() => oHost.Render(node => oHost.oScreen.GetTaskData("", "tskstdlink", node)));
		}

		[Fact]
		public void ServicesAndUnknownEvents()
		{
			Host oHost = new Host();
			BindingFlags eFlags = BindingFlags.Instance | BindingFlags.NonPublic;
			// ExecuteService is non-public, so it is invoked by reflection; for "svc" it returns
			// true.
			Assert.Equal(true, oHost.oScreen.GetType().GetMethod("ExecuteService", eFlags).Invoke(oHost.oScreen, new object[] { "svc" }));
			VWMsgRequest reqState = new VWMsgRequest();
			reqState.ServiceName = "svc";
			// Reflection wraps the thrown exception in TargetInvocationException, so the message
			// is read from InnerException.
			TargetInvocationException e = Assert.Throws<TargetInvocationException>(() => oHost.oScreen.GetType().GetMethod("BeginExecuteService", eFlags).Invoke(oHost.oScreen, new object[] { null, reqState }));
			Assert.Equal("No service available for this Ilbo.", e.InnerException.Message);
			Assert.Equal("ILBO0019", oHost.Messages[0].Number);

			string sTargetURL;
			// An event with no handler still answers true.
			Assert.True(oHost.oScreen.PerformTask("itk_text_02", "tsknothing", "", out sTargetURL));
		}

		[Fact]
		public void FailuresAreRecordedWithCodeMethodAndSeverity()
		{
			Host oHost = new Host();
			// One failed GetControl records exactly one message: code ILBO0004, the text, the
			// class with the call and its argument, and severity "5".
			Assert.Throws<Exception>(() => oHost.oScreen.GetControl("nosuch"));
			Message oMessage = Assert.Single(oHost.Messages);
			Assert.Equal("ILBO0004", oMessage.Number);
			Assert.Equal("Invalid ControlID", oMessage.Text);
			Assert.Equal("billtypechange : GetControl(sControlID = \"nosuch\")", oMessage.Method);
			Assert.Equal("5", oMessage.Severity);
		}
	}
}
