using System.Windows.Forms;
using System.Drawing;

using OBDAVIK.OpenApiUty.Auth;

namespace OBDAVIK.OpenApiUty
{
    class MyAuthorize : Form, IAuth
    {
        readonly string _cltPath;
        string _loginUrl;

        public MyAuthorize(string cltPath) : this()
        {
            _cltPath = cltPath;
        }

        private MyAuthorize()
        {
            components = null;
            InitializeComponent();
        }

        public string GetAuthCode(string loginUrl)
        {
            _loginUrl = loginUrl;

            if (DialogResult.OK == ShowDialog())
            {
                return AuthCode;
            }

            return null;
        }

        public string AuthCode { get; set;}

        private void MyAuthorize_Load(object sender, System.EventArgs e)
        {
            _browser.Navigate(_loginUrl);
        }

        // 登录页跳转到回调地址时，从地址中取出授权码
        private void Browser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            if (string.IsNullOrEmpty(_cltPath) || !e.Url.ToString().StartsWith(_cltPath, System.StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            e.Cancel = true;
            DialogResult = DialogResult.Cancel;
            foreach (string pair in e.Url.Query.TrimStart('?').Split('&'))
            {
                if (pair.StartsWith("code="))
                {
                    AuthCode = System.Uri.UnescapeDataString(pair.Substring(5));
                    DialogResult = DialogResult.OK;
                }
            }
        }

        private WebBrowser _browser;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this._browser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // _browser
            // 
            this._browser.Dock = System.Windows.Forms.DockStyle.Fill;
            this._browser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.Browser_Navigating);
            // 
            // FormUtil
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Name = "FormUtil";
            this.Text = "通过Baidu授权";
            this.Controls.Add(this._browser);
            this.Load += new System.EventHandler(this.MyAuthorize_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
