using System;
using System.IO;
using System.Linq;
using System.Windows.Input;
using System.Xml;
using COM.Model;
using COM.XmlOperate;
using HSUCF.Tools;
using Xunit;

namespace Program.Tests.XmlOperate
{
    /// <summary>
    /// 读取随 TraderExe 发布的配置文件（链接到测试输出目录）
    /// </summary>
    [Collection("XmlOperate")]
    public class XmlOperateTests
    {
        public XmlOperateTests()
        {
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        [Fact]
        public void T2FuncPara_ReadsIdsAndParameterNames_AbsentIdHasNone()
        {
            T2FuncPara.ReadT2Para("Config\\T2FuncPara.xml");
            Assert.Equal(331000, T2FuncPara.Login);
            Assert.Equal(332002, T2FuncPara.QueryHold);
            Assert.Equal(new[] { "user_id", "request_num", "position_str", "goods_mode", "query_type" }, T2FuncPara.GetT2Para(T2FuncPara.QueryHold));
            Assert.Empty(T2FuncPara.GetT2Para(123));
        }

        [Fact]
        public void Texts_ByBizTypeAndPagePart()
        {
            XMLForTxtHelper.SaveMainTxt();
            XMLForTxtHelper.SaveSpotSaleTxt();
            Assert.Equal("代码", XMLForTxtHelper.GetMainContent("colbasic/col", "code"));
            Assert.Equal("撤单", IniOperate.GetDisplaySetting("ENTGTrustTipInput", "cancel", enumBizType.CancelEntrust));
            Assert.Equal("", IniOperate.GetDisplaySetting("ENTGTrustTipInput", "cancel", enumBizType.Hang));
            var cache = new XMLCacheList(enumBizType.CancelEntrust);
            Assert.Equal("全选", cache.SelectAll);
            Assert.Equal("撤单", cache.CancelOrder);
        }

        [Fact]
        public void SystemSetting_SaveAndReread_KeepsCtrlHotkeyAndTradeFlags()
        {
            var xml = new XMLOperate();
            GlobalData.BtnHotKey.Clear();
            xml.ReadSysTemParam();
            Assert.Equal(Key.F1, TradeSettings.ShortCutBuy);
            Assert.False(TradeSettings.IsShowEntrustConfirmInfoOfContinuous);
            Assert.False(TradeSettings.IsResetPriceAfterEntrustOkOfContinuous);
            Assert.True(TradeSettings.IsRefreshEntrustInfoOfContinuous);

            GlobalData.BtnHotKey["HotKeyFormModel_1"].ModiKeys = ModifierKeys.Control | ModifierKeys.Shift;
            xml.SaveTemParam();
            GlobalData.BtnHotKey.Clear();
            xml.ReadSysTemParam();
            HotKeyModel hotKey = GlobalData.BtnHotKey["HotKeyFormModel_1"];
            Assert.Equal(ModifierKeys.Control | ModifierKeys.Shift, hotKey.ModiKeys);
            Assert.Equal(Key.Z, hotKey.HotKey);
            GlobalData.BtnHotKey["HotKeyFormModel_1"].ModiKeys = ModifierKeys.Control;
            xml.SaveTemParam();
        }

        [Fact]
        public void TradePanelHeight_CreatedWhenMissing_SavedAndReadBack()
        {
            File.Delete(XmlPath.XMLPATH_TRANDE_PANLE);
            var xml = new XMLOperate();
            xml.ReadTradePanelHeight();
            Assert.NotNull(DESCryptoService.GetDocument(XmlPath.XMLPATH_TRANDE_PANLE));

            GlobalData.TradePanelHeight = 210;
            xml.SaveTradePanelHeight();
            // Mono 的 File.Exists 不映射反斜杠路径，故直接解码文件读回
            var node = DESCryptoService.GetDocument(XmlPath.XMLPATH_TRANDE_PANLE).SelectSingleNode("/settings/KData/TradeUserConfig/trade[@name='TradePanelHeight']");
            Assert.Equal("210", node.Attributes["value"].Value);
        }

        [Fact]
        public void DES_RoundTrip()
        {
            string text = "<settings><a>委托</a></settings>";
            Assert.NotEqual(text, DESCryptoService.Encode(text));
            Assert.Equal(text, DESCryptoService.Decode(DESCryptoService.Encode(text)));
        }

        [Fact]
        public void TradeKeyValues_Lookup_AbsentKeyIsEmpty()
        {
            TradeKeyValues.LoadTradeKeyValuesFromXml("Config\\TradeKeyValues.xml");
            Assert.Equal("卖出", TradeKeyValues.GetDictionValue("entrust_bs", "2"));
            Assert.Equal("", TradeKeyValues.GetDictionValue("entrust_bs", "9"));
        }

        [Fact]
        public void ColumnLayout_GroupsByFunctionId()
        {
            MyColumnLayout layout = MyColumnLayout.CreateInstance();
            layout.LayoutFileName = "Resources\\Core.xml";
            Assert.True(layout.LoadLayout());
            MyGrid grid = layout.FindGroupByName("332008").FindGridByName("TodayOrder");
            MyGrid.Column bs = grid.findColumnByName("entrust_bs");
            Assert.Equal("entrust_bs", bs.CoverterPara);
            Assert.Equal(ColType.TextBlock, bs.ColumnType);
            Assert.Equal(80, bs.Width);
            Assert.Null(layout.FindGroupByName("1"));
        }

        [Fact]
        public void T2OutParaDic_AbsentGroup_GivesEmptyValues()
        {
            MyColumnLayout layout = MyColumnLayout.CreateInstance();
            layout.LayoutFileName = "Resources\\Core.xml";
            Assert.True(layout.LoadLayout());
            Assert.Equal("", FormatterHelper.GetT2OutParaDic(1, "TodayOrder", new[] { "entrust_bs" })["entrust_bs"]);
        }

        [Fact]
        public void DatagridCols_SavedAndReadBack_WithDefaultPaths()
        {
            var doc = new XmlDocument();
            doc.LoadXml("<UserSettings><DatagridGroup><Group Name=\"自选股\"><Datagrid Name=\"HQ\">"
                + "<Column Name=\"code\" Order=\"0\" DefaultOrder=\"0\" FontFamily=\"\" Basic=\"True\" Header=\"代码\" Width=\"80\" Vis=\"True\" />"
                + "</Datagrid></Group></DatagridGroup></UserSettings>");
            var reader = new HSXmlReader();
            reader.Document = doc;
            var helper = new DatagridColHelper();
            helper.ReadConfigXml(reader);
            helper.SaveConfigXml(doc);
            helper.ReadConfigXml(reader);
            ConfigGroup group = Assert.Single(helper.LstGroup);
            Assert.Equal("自选股", group.GroupName);
            Assert.Equal("代码", group.GetDatagrid("HQ").GetCol("code").Header);
        }

        [Fact]
        public void MarketSettingAndH5Markets_Loaded()
        {
            var xml = new XMLOperate();
            xml.ReadMarketSetting();
            xml.LoadDic2No();
            Assert.Equal("现货市场", XmlGrobal.GB_MarketMenus["CNAEQUEMKT"]);
            Assert.Equal(1, XmlGrobal.H5_Mic["CNAEQUEMKT"]);
        }
    }
}
