namespace COM.Model
{
	/// <summary>
	/// 快捷键设置
	/// </summary>
	public class ShortcutKeySet : HSUCF.WPF.Core.ViewModelBase
	{
		/// <summary>
		/// 功能名称
		/// </summary>
		public string FuncName
		{
			// Each lambda passed to the ViewModelBase helpers must name the property it sits in.
			get { return GetValue(() => FuncName); }
			set { SetValue(() => FuncName, value); }
		}

		/// <summary>
		/// 快捷键名称
		/// </summary>
		public string ShortcutKeyName
		{
			get { return GetValue(() => ShortcutKeyName); }
			set { SetValue(() => ShortcutKeyName, value); }
		}
	}
}
