/*
 * Holds a user's login credentials and account identifiers as plain string properties, each backed
 * by its own private field with no checks or conversion on get or set.
 */
namespace COM.Model
{
	/// <summary>
	/// 用户登陆认证模型类
	/// </summary>
	public class OperatorModel
	{
		/// <summary>
		/// Fields start null and stay null until the matching property is set.
		/// </summary>
		private string _account;
		private string _password;
		private string _fundAccount;
		private string _holderName;
		private string _otcAccount;

		/// <summary>
		/// 账户uid
		/// </summary>
		public string Account
		{
			get
			{
				return _account;
			}
			set
			{
				_account = value;
			}
		}

		/// <summary>
		/// 账户密码
		/// </summary>
		public string Password
		{
			get
			{
				return _password;
			}
			set
			{
				_password = value;
			}
		}

		public string FundAccount
		{
			get
			{
				return _fundAccount;
			}
			set
			{
				_fundAccount = value;
			}
		}

		public string HolderName
		{
			get
			{
				return _holderName;
			}
			set
			{
				_holderName = value;
			}
		}

		public string OtcAccount
		{
			get
			{
				return _otcAccount;
			}
			set
			{
				_otcAccount = value;
			}
		}

	}
}
