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
            this.SuspendLayout();
            // 
            // FormUtil
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Name = "FormUtil";
            this.Text = "通过Baidu授权";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
