/*
 * Theories run each task both through PerformTask and through BeginPerformTask/EndPerformTask,
 * then check the target URL and the control, context and data-broker state the task leaves. Facts
 * cover data items mapped to controls and a task run after Clear has released the controls.
 */
using System;
using System.Linq;
using System.Xml;
using Ramco.VW.RT.State;
using Xunit;

namespace tests
{
	public class TaskTests
	{
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void ReportTaskFillsTheReportAndLaunchesEzReports(bool bAsync)
		{
			Host oHost = new Host();
			oHost.Post("<c n=\"itk_text_02\">DEBIT</c><c n=\"itk_date_01\">2026-12-01</c>");
			string sTargetURL;
			Assert.True(oHost.Run(bAsync, "itk_text_02", "tskstdezreport", "billtypereport", out sTargetURL));
			Assert.Equal("ezreports_ezreports.htm", sTargetURL);
			Assert.Equal("BTC001", oHost.Value("txtreportid"));
			// The report parameter joins the posted controls as name=value pairs separated by &.
			Assert.Equal("itk_text_02=DEBIT&itk_date_01=2026-12-01", oHost.Value("txtreportparamvalue"));
			Assert.Equal("NCDCN/billtypechange.rpt", oHost.Value("txtreportpath"));
			Assert.Equal("LINK", oHost.oSMgr.GetContextObject().GetContextValue("SCT_LASTTASK_TYPE"));
			// The report task registers exactly one data link, to ezreports, carrying the three
			// report fields in this order.
			DataLink oLink = Assert.Single(((DataBroker)oHost.oSMgr.GetDataBroker()).Links.Values);
			Assert.Equal("ezreports", oLink.TargetILBO);
			Assert.Equal(new[] { "reportid", "reportparamvalue", "reportpath" }, oLink.DataItems.Select(oItem => oItem.Name));
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void ControlExtensionTaskAnswersTheExtensionsURL(bool bAsync)
		{
			Host oHost = new Host();
			string sTargetURL;
			Assert.True(oHost.Run(bAsync, "itk_text_02", "tskstdclink", "", out sTargetURL));
			Assert.Equal("billtypeview_billtypeview.htm", sTargetURL);
			// Run from itk_text_03, the same task answers false and leaves the target URL empty.
			Assert.False(oHost.Run(false, "itk_text_03", "tskstdclink", "", out sTargetURL));
			Assert.Equal(string.Empty, sTargetURL);
		}

		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void DynamicLinkTaskFollowsThePickedLink(bool bAsync)
		{
			Host oHost = new Host();
			XmlElement oScreenData = oHost.GetScreenData();
			oHost.Post("<c n=\"itk_select_link\">2</c>");
			// The hidden item with n='2' names the task behind the picked entry; it is read from
			// data rendered before the post.
			string sTask = oScreenData.SelectSingleNode("ci/c/v[@n='itk_select_link_hv']/i[@n='2']").InnerText;
			string sTargetURL;
			Assert.True(oHost.Run(bAsync, "itk_select_link", "tskstdlink", "", out sTargetURL));
			Assert.Equal(sTask, oHost.oScreen.GetContextValue("ICT_DYNAMIC_EVENTNAME"));
			// tsklnkcustomer leads to customerview; any other picked task leads to billhistory.
			Assert.Equal(sTask == "tsklnkcustomer" ? "customerview_customerview.htm" : "billhistory_billhistory.htm", sTargetURL);
		}

		[Fact]
		public void DataItemsReadAndWriteTheNamedControl()
		{
			Host oHost = new Host();
			// Instance 1 of lnkbilltype's itk_text_04 item writes and reads the itk_text_04
			// control; customer_code reports 0 instances.
			oHost.oScreen.SetDataItem("lnkbilltype", "itk_text_04", 1, "CREDIT");
			Assert.Equal("CREDIT", oHost.Value("itk_text_04"));
			Assert.Equal("CREDIT", oHost.oScreen.GetDataItem("lnkbilltype", "itk_text_04", 1));
			Assert.Equal(1, oHost.oScreen.GetDataItemInstances("lnkbilltype", "itk_text_04"));
			Assert.Equal(0, oHost.oScreen.GetDataItemInstances("lnkbilltype", "customer_code"));
		}

		[Fact]
		public void TaskOnAReleasedScreenAnswersFalse()
		{
			Host oHost = new Host();
			oHost.oScreen.GetType().GetMethod("Clear").Invoke(oHost.oScreen, null);
			string sTargetURL;
			Assert.False(oHost.oScreen.PerformTask("itk_select_link", "tskstdlink", "", out sTargetURL));
			// The failed task answers false instead of throwing, and records ILBO0009 as its last
			// message.
			Assert.Equal("ILBO0009", oHost.Messages.Last().Number);
		}
	}
}
