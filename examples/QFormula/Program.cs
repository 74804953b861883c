// 示例：QFormula 公式库。用自带的索引文件初始化，列出公式与变量，向数据集填入一段收盘价，计算公式并打印结果；
// 并给出缺少索引文件时的错误文本。用法：QFormulaExample.exe [索引文件] [公式名]
using System;
using System.IO;
using System.Linq;
using System.Text;
using QFormula;

internal static class Program
{
    private static int Main(string[] args)
    {
        Console.OutputEncoding = new UTF8Encoding(false);
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        var api = new QFormulaApi();

        int rc = api.InitFormula(Path.Combine(dir, "missing.idx"));
        Console.WriteLine("缺少索引文件: 返回 {0}，{1}", rc, api.GetInterfaceErrorInfo(rc));

        rc = api.InitFormula(args.Length > 0 ? args[0] : Path.Combine(dir, "formula.idx"));
        if (rc != 0)
        {
            Console.WriteLine("初始化失败: 返回 {0}，{1}", rc, api.GetInterfaceErrorInfo(rc));
            return 1;
        }
        for (int i = 0; i < api.GetFormulaCount(); i++)
        {
            string name = api.GetFormulaName(i);
            var vars = Enumerable.Range(0, api.GetFormulaVariableCount(name))
                .Select(j => api.GetFormulaVariableName(name, j) + "(" + api.GetFormulaVariableStyleByIndex(name, j) + ")");
            Console.WriteLine("公式 {0}: {1}", name, string.Join(" ", vars));
        }

        double[] close = { 10.00, 10.20, 10.10, 10.40, 10.60, 10.50, 10.80, 11.00, 10.90, 11.20, 11.40, 11.30 };
        FormulaDataGroup group = api.CreateFormulaDataGroup();
        foreach (double c in close) api.ModifyFormulaData(group, QFormulaCommon.DATAKEY_CLOSE, c);
        api.NormalizationFormulaDataGroup(group);
        Console.WriteLine("CLOSE: {0}", string.Join(" ", close.Select(v => v.ToString("0.00"))));

        string formula = args.Length > 1 ? args[1] : "MA";
        for (int j = 0; j < api.GetFormulaVariableCount(formula); j++)
        {
            string key = api.GetFormulaVariableName(formula, j);
            var values = new double[close.Length];
            int n = api.GetFormulaDataItem(group, formula, key, values, values.Length);
            Console.WriteLine("{0}.{1}: {2}", formula, key, string.Join(" ", values.Take(n).Select(v => double.IsNaN(v) ? "-" : v.ToString("0.000"))));
        }
        api.ReleaseFormulaDataGroup(group);
        return 0;
    }
}
