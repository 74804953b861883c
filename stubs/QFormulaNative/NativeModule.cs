// 替身：原生公式引擎（C++/CLI 模块的全局函数，反编译后归在 NativeModule），QFormula 经它们调用引擎。
// 不是真的公式引擎：InitFormula 读一个纯文本索引文件（每行“公式名|源码”，源码由“变量:表达式;”（输出）与“变量:=表达式;”（赋值）组成，
// 表达式支持 + - * /、括号、数字、数据键与前面的变量、MA(X,N)、EMA(X,N)）；对象、数据集与缓冲区按交出的指针记在托管表里，
// 公式按数据集里的序列（如 CLOSE）真实计算；错误号与文本取自 QFormula.cs 中 InitFormula 的注释。
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Native;

public static unsafe class NativeModule
{
    // 替身只返回这两个错误号：InitFormula 读索引文件失败
    private static readonly Dictionary<int, string> Errors = new Dictionary<int, string>
    {
        { 2, "打开索引文件失败" },
        { 5, "未转换过的索引文件" },
    };

    private sealed class Obj
    {
        public uint Ref = 1;
        public readonly Dictionary<string, List<double>> Data = new Dictionary<string, List<double>>();
    }

    private sealed class Formula
    {
        public string Name;
        public readonly List<string> Vars = new List<string>(), Exprs = new List<string>();
        public readonly List<uint> Styles = new List<uint>();
    }

    private static readonly object sync = new object();
    private static readonly Dictionary<IntPtr, Obj> objects = new Dictionary<IntPtr, Obj>();
    private static readonly Dictionary<uint, IntPtr> arrays = new Dictionary<uint, IntPtr>();
    private static readonly Dictionary<string, IntPtr> strings = new Dictionary<string, IntPtr>();
    private static List<Formula> formulas = new List<Formula>();
    private static NativeCore* core;

    /// <summary>创建一个原生对象，引用计数为 1</summary>
    public static T* New<T>() where T : unmanaged
    {
        T* p = (T*)Marshal.AllocHGlobal(sizeof(T));
        *p = default(T);
        lock (sync)
        {
            objects[(IntPtr)p] = new Obj();
        }
        return p;
    }

    public static uint AddRef(void* p)
    {
        Obj o = Get(p);
        return o == null ? 0 : ++o.Ref;
    }

    /// <summary>引用计数减到 0 时销毁对象</summary>
    public static uint Release(void* p)
    {
        lock (sync)
        {
            Obj o = Get(p);
            if (o == null)
            {
                return 0;
            }
            if (--o.Ref == 0)
            {
                objects.Remove((IntPtr)p);
                Marshal.FreeHGlobal((IntPtr)p);
                if (p == core)
                {
                    core = null;
                }
            }
            return o.Ref;
        }
    }

    public static NativeCore* GetFormulaCore()
    {
        lock (sync)
        {
            if (core == null)
            {
                core = New<NativeCore>();
            }
            return core;
        }
    }

    public static sbyte* GetInterfaceErrorInfo(int nErrorID)
    {
        string text;
        Errors.TryGetValue(nErrorID, out text);
        return Ansi(text);
    }

    public static int InitFormula(sbyte* szFormulaIndexFile)
    {
        string file = Str(szFormulaIndexFile);
        if (string.IsNullOrEmpty(file) || !File.Exists(file))
        {
            return 2;                                                       // 打开索引文件失败
        }
        List<Formula> list = new List<Formula>();
        foreach (string raw in File.ReadAllLines(file))
        {
            string line = new string(raw.Where(c => !char.IsWhiteSpace(c)).ToArray());
            if (line.Length == 0 || line[0] == '#')
            {
                continue;
            }
            int bar = line.IndexOf('|');
            if (bar <= 0)
            {
                return 5;                                                   // 未转换过的索引文件
            }
            Formula f = new Formula { Name = line.Substring(0, bar) };
            foreach (string st in line.Substring(bar + 1).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int c = st.IndexOf(':');
                if (c <= 0)
                {
                    return 5;
                }
                bool assign = c + 1 < st.Length && st[c + 1] == '=';
                f.Vars.Add(st.Substring(0, c));
                f.Styles.Add(assign ? 1u : 2u);                             // VARIABLE_ASSIGNMENT / VARIABLE_COLON
                f.Exprs.Add(st.Substring(c + (assign ? 2 : 1)));
            }
            try
            {
                Run(f, new Dictionary<string, List<double>>());
            }
            catch (FormatException)
            {
                return 5;
            }
            list.Add(f);
        }
        lock (sync)
        {
            formulas = list;
        }
        return 0;
    }

    public static int GetFormulaCount()
    {
        lock (sync)
        {
            return formulas.Count;
        }
    }

    public static sbyte* GetFormulaName(int nIndex)
    {
        lock (sync)
        {
            return nIndex >= 0 && nIndex < formulas.Count ? Ansi(formulas[nIndex].Name) : null;
        }
    }

    public static int GetFormulaVariableCount(sbyte* szFormulaName)
    {
        Formula f = Find(szFormulaName);
        return f == null ? 0 : f.Vars.Count;
    }

    public static sbyte* GetFormulaVariableName(sbyte* szFormulaName, int nIndex)
    {
        Formula f = Find(szFormulaName);
        return f != null && nIndex >= 0 && nIndex < f.Vars.Count ? Ansi(f.Vars[nIndex]) : null;
    }

    public static uint GetFormulaVariableStyleByIndex(sbyte* szFormulaName, int nIndex)
    {
        Formula f = Find(szFormulaName);
        return f != null && nIndex >= 0 && nIndex < f.Vars.Count ? f.Styles[nIndex] : 0;
    }

    public static uint GetFormulaVariableStyleByName(sbyte* szFormulaName, sbyte* szVariableName)
    {
        Formula f = Find(szFormulaName);
        int i = f == null ? -1 : f.Vars.IndexOf(Str(szVariableName));
        return i < 0 ? 0 : f.Styles[i];
    }

    public static NativeDataGroup* CreateFormulaDataGroup()
    {
        return New<NativeDataGroup>();
    }

    public static void ReleaseFormulaDataGroup(NativeDataGroup* pGroup)
    {
        Release(pGroup);
    }

    public static int ModifyFormulaData(NativeDataGroup* pGroup, sbyte* szKey, double dValue, int nPos)
    {
        return Modify(Get(pGroup), Str(szKey), dValue, nPos);
    }

    public static int ModifyKeyValue(NativeData* pData, sbyte* szKey, double dValue, int nPos)
    {
        return Modify(Get(pData), Str(szKey), dValue, nPos);
    }

    // nPos：0<nPos<=长度 替换该位置（从 1 起）；<=0 追加；其他不添加。返回数据位置（从 1 起），未添加 0，句柄无效 -1
    private static int Modify(Obj o, string key, double value, int nPos)
    {
        if (o == null)
        {
            return -1;
        }
        List<double> s;
        if (!o.Data.TryGetValue(key, out s))
        {
            s = new List<double>();
            o.Data[key] = s;
        }
        if (nPos <= 0)
        {
            s.Add(value);
            return s.Count;
        }
        if (nPos > s.Count)
        {
            return 0;
        }
        s[nPos - 1] = value;
        return nPos;
    }

    public static int RemoveFormulaData(NativeDataGroup* pGroup, sbyte* szKey)
    {
        Obj o = Get(pGroup);
        return o != null && o.Data.Remove(Str(szKey)) ? 1 : 0;
    }

    /// <summary>从 nPos（从 1 起，&lt;=0 为头部）起移去 nLen 个数据，后面的前移；返回剩余长度，键不存在 0，句柄无效 -1</summary>
    public static int MemmoveKey(NativeData* pData, sbyte* szKey, int nLen, int nPos)
    {
        Obj o = Get(pData);
        List<double> s;
        if (o == null)
        {
            return -1;
        }
        if (!o.Data.TryGetValue(Str(szKey), out s))
        {
            return 0;
        }
        int start = nPos <= 0 ? 0 : Math.Min(nPos - 1, s.Count);
        s.RemoveRange(start, Math.Min(Math.Max(nLen, 0), s.Count - start));
        return s.Count;
    }

    public static int NormalizationFormulaDataGroup(NativeDataGroup* pGroup)
    {
        Obj o = Get(pGroup);
        return o == null ? -1 : Normalize(o);
    }

    // 各序列补到最长序列的长度（以最后一个值补齐），返回该长度
    private static int Normalize(Obj o)
    {
        int n = o.Data.Count == 0 ? 0 : o.Data.Values.Max(s => s.Count);
        foreach (List<double> s in o.Data.Values)
        {
            while (s.Count < n)
            {
                s.Add(s.Count == 0 ? 0 : s[s.Count - 1]);
            }
        }
        return n;
    }

    /// <summary>按数据集计算公式，把变量 szKey 的结果复制到 value（至多 nLen 个）；bNormalization 为真先规整数据集。
    /// 返回复制的个数，公式或变量不存在 0，数据集无效 -1</summary>
    public static int GetFormulaDataItem(NativeDataGroup* pGroup, sbyte* szFormulaName, sbyte* szKey, double* value, int nLen, bool bNormalization)
    {
        Obj o = Get(pGroup);
        Formula f = Find(szFormulaName);
        double[] r;
        if (o == null)
        {
            return -1;
        }
        if (bNormalization)
        {
            Normalize(o);
        }
        if (f == null || !Run(f, o.Data).TryGetValue(Str(szKey), out r))
        {
            return 0;
        }
        int n = Math.Max(0, Math.Min(nLen, r.Length));
        Marshal.Copy(r, 0, (IntPtr)value, n);
        return n;
    }

    /// <summary>计算第 nIndex 个公式，各变量结果按变量名存回数据集；返回结果长度，公式不存在 0，句柄无效 -1</summary>
    public static int CalcFormula(NativeCalc* pCalc, NativeData* pData, int nIndex)
    {
        Obj o = Get(pData);
        Formula f;
        if (Get(pCalc) == null || o == null)
        {
            return -1;
        }
        lock (sync)
        {
            f = nIndex >= 0 && nIndex < formulas.Count ? formulas[nIndex] : null;
        }
        if (f == null)
        {
            return 0;
        }
        int n = 0;
        foreach (KeyValuePair<string, double[]> r in Run(f, o.Data))
        {
            o.Data[r.Key] = new List<double>(r.Value);
            n = r.Value.Length;
        }
        return n;
    }

    /// <summary>为变量分配 nSize 个 double 的 pData（原有的先释放）</summary>
    public static void QFormulaVariableProperty_Alloc(NativeVariable* pVariable, int nSize)
    {
        if (pVariable->pData != null)
        {
            mdelete((uint)pVariable->pData);
        }
        double* d = (double*)Marshal.AllocHGlobal(Math.Max(nSize, 1) * sizeof(double));
        lock (sync)
        {
            arrays[(uint)d] = (IntPtr)d;
        }
        pVariable->pData = d;
        pVariable->nSize = nSize;
    }

    /// <summary>释放 Alloc 分配的缓冲区；调用方交回的是指针的低 32 位，按它在表中找回整个指针</summary>
    public static void mdelete(uint p)
    {
        IntPtr d;
        lock (sync)
        {
            if (!arrays.TryGetValue(p, out d))
            {
                return;
            }
            arrays.Remove(p);
        }
        Marshal.FreeHGlobal(d);
    }

    private static Obj Get(void* p)
    {
        Obj o;
        lock (sync)
        {
            objects.TryGetValue((IntPtr)p, out o);
        }
        return o;
    }

    private static Formula Find(sbyte* szFormulaName)
    {
        string name = Str(szFormulaName);
        lock (sync)
        {
            return formulas.FirstOrDefault(f => f.Name == name);
        }
    }

    private static string Str(sbyte* s)
    {
        return Marshal.PtrToStringAnsi((IntPtr)s);
    }

    // 返回给调用方的字符串按内容缓存，指针一直有效
    private static sbyte* Ansi(string s)
    {
        if (s == null)
        {
            return null;
        }
        IntPtr p;
        lock (sync)
        {
            if (!strings.TryGetValue(s, out p))
            {
                p = Marshal.StringToHGlobalAnsi(s);
                strings[s] = p;
            }
        }
        return (sbyte*)p;
    }

    // 按序计算公式各变量；后面的表达式可引用数据键与前面的变量
    private static Dictionary<string, double[]> Run(Formula f, Dictionary<string, List<double>> data)
    {
        Calc calc = new Calc(data);
        Dictionary<string, double[]> result = new Dictionary<string, double[]>();
        for (int i = 0; i < f.Vars.Count; i++)
        {
            result[f.Vars[i]] = calc.Env[f.Vars[i]] = calc.Eval(f.Exprs[i]);
        }
        return result;
    }

    // 表达式求值：序列长度取数据集中最长的序列，短序列缺位为 NaN
    private sealed class Calc
    {
        public readonly Dictionary<string, double[]> Env = new Dictionary<string, double[]>();
        private readonly int n;
        private string s;
        private int i;

        public Calc(Dictionary<string, List<double>> data)
        {
            n = data.Count == 0 ? 0 : data.Values.Max(v => v.Count);
            foreach (KeyValuePair<string, List<double>> d in data)
            {
                double[] x = Fill(double.NaN);
                d.Value.CopyTo(x);
                Env[d.Key] = x;
            }
        }

        public double[] Eval(string expr)
        {
            s = expr;
            i = 0;
            double[] r = Expr();
            if (i < s.Length)
            {
                throw new FormatException(s);
            }
            return r;
        }

        private char Peek()
        {
            return i < s.Length ? s[i] : '\0';
        }

        // 各项都是 v 的序列
        private double[] Fill(double v)
        {
            double[] r = new double[n];
            for (int k = 0; k < n; k++)
            {
                r[k] = v;
            }
            return r;
        }

        // 两序列逐项做 op（+ - * /）
        private double[] Apply(char op, double[] x, double[] y)
        {
            double[] r = new double[n];
            for (int k = 0; k < n; k++)
            {
                if (op == '+')
                {
                    r[k] = x[k] + y[k];
                }
                else if (op == '-')
                {
                    r[k] = x[k] - y[k];
                }
                else if (op == '*')
                {
                    r[k] = x[k] * y[k];
                }
                else
                {
                    r[k] = x[k] / y[k];
                }
            }
            return r;
        }

        private double[] Expr()
        {
            double[] a = Term();
            while (Peek() == '+' || Peek() == '-')
            {
                char op = s[i++];
                a = Apply(op, a, Term());
            }
            return a;
        }

        private double[] Term()
        {
            double[] a = Factor();
            while (Peek() == '*' || Peek() == '/')
            {
                char op = s[i++];
                a = Apply(op, a, Factor());
            }
            return a;
        }

        private double[] Factor()
        {
            if (Peek() == '-')
            {
                i++;
                return Apply('*', Fill(-1), Factor());                      // 乘 -1 即取负
            }
            if (Peek() == '(')
            {
                i++;
                double[] x = Expr();
                Expect(')');
                return x;
            }
            int start = i;
            while (char.IsLetterOrDigit(Peek()) || Peek() == '.' || Peek() == '_')
            {
                i++;
            }
            string t = s.Substring(start, i - start);
            double v;
            if (t.Length == 0)
            {
                throw new FormatException(s);
            }
            if (double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
            {
                return Fill(v);
            }
            if (Peek() != '(')
            {
                double[] x;
                return Env.TryGetValue(t, out x) ? x : Fill(double.NaN);
            }
            i++;
            double[] arg = Expr();
            Expect(',');
            start = i;
            while (char.IsDigit(Peek()))
            {
                i++;
            }
            int m = int.Parse(s.Substring(start, i - start), CultureInfo.InvariantCulture);
            Expect(')');
            double[] e = new double[n];
            switch (t)
            {
                case "MA":
                    for (int k = 0; k < n; k++)
                    {
                        e[k] = k < m - 1 ? double.NaN : arg.Skip(k - m + 1).Take(m).Average();
                    }
                    return e;
                case "EMA":
                    for (int k = 0; k < n; k++)
                    {
                        e[k] = k == 0 ? arg[0] : (2 * arg[k] + (m - 1) * e[k - 1]) / (m + 1);
                    }
                    return e;
                default:
                    throw new FormatException(t);
            }
        }

        private void Expect(char c)
        {
            if (Peek() != c)
            {
                throw new FormatException(s);
            }
            i++;
        }
    }
}
