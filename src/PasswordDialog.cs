/*
 * Form that shows the account e-mail read-only and asks for a password. On OK an empty entry is
 * rejected with a message. Otherwise a LoginSession is built from the password, the current
 * account's fields and its Base64-decoded key pair, then stored in AppStartup.Current.Session
 * before the form closes. A failure restores the cursor and either clears the password box for
 * another try or shows the exception message.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

/// <summary>
/// Eingabe des Passwortes, nachdem ein neues Schlüsselpaar erstellt wurde.
/// </summary>
public sealed class PasswordDialog : Form
{
	private string eMail;
	private bool newUser = false;

	private System.ComponentModel.IContainer components = null;
	private TextBox textBoxPass;
	private Panel panelBottom;
	private Panel panelButtons;
	private Button btnOK;
	private Button btnCancel;
	private Panel panelMain;
	private FlowLayoutPanel flowLayoutPanel;
	private Label labelTitle;
	private Label labelInfo;
	private Label labelEMail;
	private TextBox textBoxEMail;
	private Label labelPass;
	private Panel panelSpacer;

	public PasswordDialog(string email, bool isNewUser)
	{
		this.eMail = email;
		this.newUser = isNewUser;

		//This call is required by the Windows Form Designer.
		InitializeComponent();
		InitForm();
		this.CenterToScreen();
	}

	void InitForm()
	{
        textBoxEMail.Text = eMail;
	}

    void btnOK_Click(object sender, EventArgs e)
    {
        String pass = textBoxPass.Text;
        if (pass.Length == 0) {
            MessageBox.Show(Messages.aia());
            return;
        }

        try
        {
            this.Cursor = Cursors.WaitCursor;
            // Convert.FromBase64String throws FormatException on malformed KeyPair text, and that
            // exception reaches the catch below like a login failure.
            AppStartup.Current.Session = new LoginSession(pass, AppStartup.Current.Account.abn, AppStartup.Current.Account.abe, AppStartup.Current.Account.abf, Convert.FromBase64String(AppStartup.Current.Account.KeyPair), AppStartup.Current.Account.abq, newUser);
            this.Cursor = Cursors.Default;

            this.Close();
        }
        catch (Exception ex)
        {
            // The cursor is reset first so the wait cursor does not stay while a message box is
            // open.
            this.Cursor = Cursors.Default;
            Console.WriteLine(ex.ToString());
            //last param is +/-
            if (ex.Data[0] != null && ex.Data[0].ToString() == "+" )
            {
                // A "+" stored in ex.Data under key 0 selects the retry path, where the box is
                // cleared and focused before the message.
                textBoxPass.Text = String.Empty;
                textBoxPass.Focus();
                MessageBox.Show(Messages.aip());
            }
            else
            {
                MessageBox.Show(ex.Message);
            }
        }
    }

    void btnCancel_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    void AskNewPassword_Shown(object sender, EventArgs e)
    {
        textBoxPass.Focus();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasswordDialog));
        this.textBoxPass = new TextBox();
        this.panelBottom = new Panel();
        this.panelButtons = new Panel();
        this.btnOK = new Button();
        this.btnCancel = new Button();
        this.panelMain = new Panel();
        this.flowLayoutPanel = new FlowLayoutPanel();
        this.labelTitle = new Label();
        this.labelInfo = new Label();
        this.labelEMail = new Label();
        this.textBoxEMail = new TextBox();
        this.labelPass = new Label();
        this.panelSpacer = new Panel();
        this.panelBottom.SuspendLayout();
        this.panelButtons.SuspendLayout();
        this.panelMain.SuspendLayout();
        this.flowLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // textBoxPass
        // 
        resources.ApplyResources(this.textBoxPass, Strings.acl(124773278));
        this.textBoxPass.Name = Strings.acl(124773278);
        this.textBoxPass.UseSystemPasswordChar = true;
        // 
        // panelBottom
        // 
        this.panelBottom.BackColor = SystemColors.ActiveBorder;
        this.panelBottom.Controls.Add(this.panelButtons);
        resources.ApplyResources(this.panelBottom, Strings.acl(124772878));
        this.panelBottom.Name = Strings.acl(124772878);
        // 
        // panelButtons
        // 
        this.panelButtons.BackColor = SystemColors.Control;
        this.panelButtons.Controls.Add(this.btnOK);
        this.panelButtons.Controls.Add(this.btnCancel);
        resources.ApplyResources(this.panelButtons, Strings.acl(124775900));
        this.panelButtons.Name = Strings.acl(124775900);
        // 
        // btnOK
        // 
        resources.ApplyResources(this.btnOK, Strings.acl(124773072));
        this.btnOK.Name = Strings.acl(124773072);
        this.btnOK.UseVisualStyleBackColor = true;
        this.btnOK.Click += new EventHandler(this.btnOK_Click);
        // 
        // btnCancel
        // 
        resources.ApplyResources(this.btnCancel, Strings.acl(124772899));
        this.btnCancel.DialogResult = DialogResult.Cancel;
        this.btnCancel.Name = Strings.acl(124772899);
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
        // 
        // panelMain
        // 
        resources.ApplyResources(this.panelMain, Strings.acl(124775889));
        this.panelMain.Controls.Add(this.flowLayoutPanel);
        this.panelMain.Name = Strings.acl(124775889);
        // 
        // flowLayoutPanel
        // 
        resources.ApplyResources(this.flowLayoutPanel, Strings.acl(124775714));
        this.flowLayoutPanel.Controls.Add(this.labelTitle);
        this.flowLayoutPanel.Controls.Add(this.labelInfo);
        this.flowLayoutPanel.Controls.Add(this.labelEMail);
        this.flowLayoutPanel.Controls.Add(this.textBoxEMail);
        this.flowLayoutPanel.Controls.Add(this.labelPass);
        this.flowLayoutPanel.Controls.Add(this.textBoxPass);
        this.flowLayoutPanel.Controls.Add(this.panelSpacer);
        this.flowLayoutPanel.Name = Strings.acl(124775714);
        // 
        // labelTitle
        // 
        resources.ApplyResources(this.labelTitle, Strings.acl(124776370));
        this.labelTitle.ForeColor = Color.FromArgb(0, 51, 153);
        this.labelTitle.Name = Strings.acl(124776370);
        // 
        // labelInfo
        // 
        resources.ApplyResources(this.labelInfo, Strings.acl(124772948));
        this.labelInfo.Name = Strings.acl(124772948);
        // 
        // labelEMail
        // 
        resources.ApplyResources(this.labelEMail, Strings.acl(124775693));
        this.labelEMail.Name = Strings.acl(124775693);
        // 
        // textBoxEMail
        // 
        this.textBoxEMail.BackColor = Color.White;
        resources.ApplyResources(this.textBoxEMail, Strings.acl(124775703));
        this.textBoxEMail.Name = Strings.acl(124775703);
        this.textBoxEMail.ReadOnly = true;
        // 
        // labelPass
        // 
        resources.ApplyResources(this.labelPass, Strings.acl(124776050));
        this.labelPass.Name = Strings.acl(124776050);
        // 
        // panelSpacer
        // 
        this.panelSpacer.BackColor = Color.Transparent;
        resources.ApplyResources(this.panelSpacer, Strings.acl(124775779));
        this.panelSpacer.Name = Strings.acl(124775779);
        // 
        // PasswordDialog
        // 
        this.AcceptButton = this.btnOK;
        resources.ApplyResources(this, Strings.acl(124773053));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.BackColor = SystemColors.ControlLightLight;
        this.CancelButton = this.btnCancel;
        this.Controls.Add(this.panelMain);
        this.Controls.Add(this.panelBottom);
        this.FormBorderStyle = FormBorderStyle.FixedSingle;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = Strings.acl(124775793);
        this.Shown += new EventHandler(this.AskNewPassword_Shown);
        this.panelBottom.ResumeLayout(false);
        this.panelButtons.ResumeLayout(false);
        this.panelMain.ResumeLayout(false);
        this.panelMain.PerformLayout();
        this.flowLayoutPanel.ResumeLayout(false);
        this.flowLayoutPanel.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
