using System;
using System.IO;
using System.Linq;
using QFormula;
using Xunit;

namespace Program.Tests.QFormula
{
    public class QFormulaTests : IDisposable
    {
        private readonly QFormulaApi api = new QFormulaApi();
        private readonly string index = Path.GetTempFileName();

        public QFormulaTests()
        {
            File.WriteAllText(index, "# 测试索引\nMA|MA3:MA(CLOSE,3);\nBIAS|M:=MA(CLOSE,2);BIAS:(CLOSE-M)/M*100;\nC|C:CLOSE;V:VOL;\n");
            Assert.Equal(0, api.InitFormula(index));
        }

        public void Dispose()
        {
            File.Delete(index);
        }

        [Fact]
        public void InitFormula_ReportsIndexFileErrors()
        {
            int rc = api.InitFormula(index + ".missing");
            Assert.Equal(2, rc);
            Assert.Equal("打开索引文件失败", api.GetInterfaceErrorInfo(rc));
        }

        [Fact]
        public void FormulaLists_GiveNamesVariablesAndStyles()
        {
            Assert.Equal(3, api.GetFormulaCount());
            Assert.Equal("BIAS", api.GetFormulaName(1));
            Assert.Null(api.GetFormulaName(3));
            Assert.Equal(2, api.GetFormulaVariableCount("BIAS"));
            Assert.Equal(0, api.GetFormulaVariableCount("KDJ"));
            Assert.Equal("BIAS", api.GetFormulaVariableName("BIAS", 1));
            Assert.Equal((uint)QFormulaCommon.VARIABLE_ASSIGNMENT, api.GetFormulaVariableStyleByIndex("BIAS", 0));
            Assert.Equal((uint)QFormulaCommon.VARIABLE_COLON, api.GetFormulaVariableStyleByName("BIAS", "BIAS"));
            Assert.Equal(0u, api.GetFormulaVariableStyleByName("BIAS", "X"));
        }

        [Fact]
        public void DataGroup_ModifyRemoveAndNormalize()
        {
            var group = api.CreateFormulaDataGroup();
            var v = new double[4];
            Assert.Equal(1, api.ModifyFormulaData(group, "CLOSE", 10));
            Assert.Equal(2, api.ModifyFormulaData(group, "CLOSE", 11));
            Assert.Equal(1, api.ModifyFormulaData(group, "CLOSE", 12, 1));
            Assert.Equal(0, api.ModifyFormulaData(group, "CLOSE", 13, 5));
            api.ModifyFormulaData(group, "VOL", 100);
            Assert.Equal(2, api.GetFormulaDataItem(group, "C", "V", v, 4));
            Assert.True(double.IsNaN(v[1]));
            Assert.Equal(2, api.GetFormulaDataItem(group, "C", "V", v, 4, true));
            Assert.Equal(new[] { 100.0, 100.0 }, v.Take(2));
            Assert.Equal(2, api.NormalizationFormulaDataGroup(group));
            api.GetFormulaDataItem(group, "C", "C", v, 4);
            Assert.Equal(new[] { 12.0, 11.0 }, v.Take(2));
            Assert.Equal(1, api.RemoveFormulaData(group, "VOL"));
            Assert.Equal(0, api.RemoveFormulaData(group, "VOL"));
            api.ReleaseFormulaDataGroup(group);
            Assert.Equal(-1, api.GetFormulaDataItem(group, "C", "C", v, 4));
        }

        [Fact]
        public void GetFormulaDataItem_ComputesFormulaOverClose()
        {
            var group = api.CreateFormulaDataGroup();
            foreach (double c in new[] { 10.0, 11, 12, 13 }) api.ModifyFormulaData(group, QFormulaCommon.DATAKEY_CLOSE, c);
            var ma = new double[4];
            Assert.Equal(4, api.GetFormulaDataItem(group, "MA", "MA3", ma, 4));
            Assert.True(double.IsNaN(ma[1]));
            Assert.Equal(11.0, ma[2], 9);
            Assert.Equal(12.0, ma[3], 9);
            var bias = new double[2];
            Assert.Equal(2, api.GetFormulaDataItem(group, "BIAS", "BIAS", bias, 4));
            Assert.Equal(100 * (11 - 10.5) / 10.5, bias[1], 9);
            Assert.Equal(0, api.GetFormulaDataItem(group, "MA", "MA5", ma, 4));
            api.ReleaseFormulaDataGroup(group);
        }

        [Fact]
        public void FormulaCalc_StoresResultsInFormulaData()
        {
            var data = new FormulaData();
            var calc = new FormulaCalc();
            foreach (double c in new[] { 10.0, 11, 12, 13, 14 }) data.ModifyKeyValue("CLOSE", c);
            Assert.Equal(3, data.MemmoveKey("CLOSE", 2));
            Assert.Equal(3, calc.CalcFormula(data));
            Assert.Equal(3, data.MemmoveKey("MA3", 0));
            Assert.Equal(0, calc.CalcFormula(data, 9));
            Assert.Equal(2u, data.AddRef());
            Assert.Equal(1u, data.Release());
            Assert.Equal(0u, calc.Release());
            Assert.Equal(-1, calc.CalcFormula(data));
        }
    }
}
