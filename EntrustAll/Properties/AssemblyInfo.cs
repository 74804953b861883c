using System.Runtime.CompilerServices;

// 测试检查挂牌委托视图模型（内部类）的输入检查与委托
[assembly: InternalsVisibleTo("Program.Tests")]
