/*
 * A login form that fills its user box from a shared saved-account store and checks the typed
 * credentials on a background thread. On success it saves the account and closes itself through
 * Invoke. The user combo box is owner-drawn and records a 16-pixel icon rectangle for each item. A
 * NativeWindow subclass hooked on first drop-down sends mouse moves and clicks that are tested
 * against those rectangles, to show a tooltip or offer to remove the account. The isClosing flag
 * is shared between FormClosing and the worker thread. The showingAccount flag stops the remember
 * handler from deleting while a selection is being shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
namespace IIS7
{
	public class login : FWin
	{
		// user32's GetComboBoxInfo does not exist under Mono, whose combo box has no native list or
		// edit window: only the combo's own handle is reported, and 0 as for a failed call.
		private static int GetComboBoxInfo(IntPtr comboHandle, out login.ComboBoxInfo info)
		{
			info = default(login.ComboBoxInfo);
			info.Size = Marshal.SizeOf<login.ComboBoxInfo>(info);
			info.ComboHandle = comboHandle;
			return 0;
		}

		private void login_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.isClosing = true;
		}

		private float GetDpiScale()
		{
			return this.CreateGraphics().DpiX / 96f;
		}

		private void InitForm(object sender, EventArgs e)
		{
			// The scale is DpiX over 96. At 144 DPI it is 1.5, so the fonts become 9 / 1.5 = 6
			// points. At 96 DPI the designer fonts are kept.
			if (this.GetDpiScale() > 1f)
			{
				this.cmbUser.Font = new Font("Consolas", 9f / this.GetDpiScale(), FontStyle.Regular);
				this.lblUser.Font = new Font("Consolas", 9f / this.GetDpiScale(), FontStyle.Regular);
				this.lblPassword.Font = new Font("Consolas", 9f / this.GetDpiScale(), FontStyle.Regular);
				this.txtPassword.Font = new Font("Consolas", 9f / this.GetDpiScale(), FontStyle.Regular);
				this.chkRemember.Font = new Font("Consolas", 9f / this.GetDpiScale(), FontStyle.Regular);
				this.chkAutoLogin.Font = new Font("Consolas", 9f / this.GetDpiScale(), FontStyle.Regular);
			}
			// login_Load has already run this refresh, because it was subscribed first. The values
			// below then override it in this order: the static fields first, then the store's
			// saved pair.
			this.c_刷新会员列表();
			if (login.userName != "")
			{
				this.cmbUser.Text = login.userName;
			}
			if (login.userPwd != "")
			{
				this.txtPassword.Text = login.userPwd;
			}
			// Setting this to true fires chkAutoLogin_CheckedChanged, which also ticks remember.
			// The store's flag is written from this checkbox in LoginThread.
			this.chkAutoLogin.Checked = AppLimits.AccountStore.RememberPassword;
			bool rememberPassword = AppLimits.AccountStore.RememberPassword;
			if (rememberPassword)
			{
				this.chkRemember.Checked = true;
				this.cmbUser.Text = AppLimits.AccountStore.SavedUserName;
				this.txtPassword.Text = AppLimits.AccountStore.SavedPassword;
			}
		}

		private void login_Load(object sender, EventArgs e)
		{
			this.c_刷新会员列表();
		}

		public void c_刷新会员列表()
		{
			try
			{
				Dictionary<string, AppLimits.AccountStore.SavedAccount> accounts = AppLimits.AccountStore.Accounts;
				// The lock is held for the whole rebuild, so the sort, which runs lazily, reads
				// the dictionary inside it.
				lock (accounts)
				{
					bool flag = AppLimits.AccountStore.Accounts.Count > 0;
					if (flag)
					{
						this.cmbUser.Items.Clear();
						// Highest SortOrder first. Only that first account fills the password box
						// and the remember flag.
						IOrderedEnumerable<KeyValuePair<string, AppLimits.AccountStore.SavedAccount>> sorted = AppLimits.AccountStore.Accounts.OrderByDescending((KeyValuePair<string, AppLimits.AccountStore.SavedAccount> pair) => pair.Value.SortOrder);
						int num = 0;
						foreach (KeyValuePair<string, AppLimits.AccountStore.SavedAccount> keyValuePair in sorted)
						{
							bool flag2 = num == 0;
							if (flag2)
							{
								this.txtPassword.Text = keyValuePair.Value.Password;
								this.chkRemember.Checked = keyValuePair.Value.RememberPassword;
							}
							// Every item gets the first image of imageList. DrawItem later shows
							// it only on the selected row.
							this.cmbUser.Items.Add(new comboItem(keyValuePair.Key.ToString(), this.imageList.Images[0]));
							num++;
						}
						this.cmbUser.SelectedIndex = 0;
					}
					else
					{
						this.cmbUser.Items.Clear();
						// The name is cleared before remember is unticked. If the box was ticked,
						// chkRemember_CheckedChanged runs with showingAccount false and targets
						// the empty name.
						this.cmbUser.Text = "";
						this.txtPassword.Text = "";
						this.chkRemember.Checked = false;
					}
				}
			}
			catch
			{
			}
		}

		private void btnLogin_Click(object sender, EventArgs e)
		{
			// The name is trimmed only for this blank test. A non-blank name is copied to the
			// static fields untrimmed.
			bool flag = this.cmbUser.Text.Trim() == "";
			if (flag)
			{
				MessageDialog.ShowOk(StringTable.StringLookup.GetText2(306), StringTable.StringLookup.GetText2(33572), this);
				this.cmbUser.Focus();
			}
			else
			{
				login.userName = this.cmbUser.Text;
				login.userPwd = this.txtPassword.Text;
				this.DoLogin();
			}
		}

		public void DoLogin()
		{
			try
			{
				this.Text = "按钮状态";
				this.ResetBtn();
				// The button stays disabled until LoginThread's success or failure callback
				// re-enables it, so a second thread cannot be started meanwhile.
				this.btnLogin.Enabled = false;
				// Every occurrence of the looked-up text is removed from both fields. The cleaned
				// values are copied into User1 and Password1 for the worker to read.
				string password = this.txtPassword.Text.Replace(StringTable.StringLookup.GetText2(24), "");
				this.txtPassword.Text = password;
				this.Password1 = password;
				string user = this.cmbUser.Text.Replace(StringTable.StringLookup.GetText2(24), "");
				this.cmbUser.Text = user;
				this.User1 = user;
				Thread thread = new Thread(new ThreadStart(this.LoginThread));
				// As a background thread it does not keep the process alive after the forms close.
				thread.IsBackground = true;
				thread.Start();
			}
			catch
			{
			}
		}

		private void ShowLoginMessage(string message, string caption)
		{
			try
			{
				if (!this.isClosing)
				{
					// The dialog is marshalled to the UI thread. If the dialog or Invoke throws, a
					// plain MessageBox shows the same text from the calling thread.
					this.Invoke(new MethodInvoker(delegate()
					{
						try
						{
							MessageDialog.ShowOkCancel(message, caption, this.FindForm());
						}
						catch
						{
							MessageBox.Show(message);
						}
					}));
				}
			}
			catch
			{
				MessageBox.Show(message);
			}
		}

		private void btnEnter_Click(object sender, EventArgs e)
		{
			// btnEnter is the AcceptButton and has zero size, so Enter calls DoLogin directly.
			// This skips btnLogin_Click's blank-name check and the update of the static fields.
			this.DoLogin();
		}

		private void cmbUser_SelectionChangeCommitted(object sender, EventArgs e)
		{
			string text = this.cmbUser.Text;
		}

		private void cmbUser_DrawItem(object sender, DrawItemEventArgs e)
		{
			if (e.Index >= this.cmbUser.Items.Count)
			{
				return;
			}
			// An index of -1 draws nothing.
			if (e.Index > -1)
			{
				// A selected row in the open list is filled green. The edit portion and unselected
				// rows are filled white.
				if ((e.State & DrawItemState.Selected) != DrawItemState.None && (e.State & DrawItemState.ComboBoxEdit) == DrawItemState.None)
				{
					string text = ((ComboBox)sender).Items[e.Index].ToString();
					Console.WriteLine(text);
					Brush selectedBrush = new SolidBrush(Color.FromArgb(0, 200, 0));
					Rectangle selectedRect = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
					e.Graphics.FillRectangle(selectedBrush, selectedRect);
				}
				else
				{
					if ((e.State & DrawItemState.ComboBoxEdit) != DrawItemState.None)
					{
						Brush editBrush = new SolidBrush(Color.FromArgb(255, 255, 255));
						Rectangle editRect = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
						e.Graphics.FillRectangle(editBrush, editRect);
					}
					else
					{
						Brush backBrush = new SolidBrush(Color.FromArgb(255, 255, 255));
						e.Graphics.FillRectangle(backBrush, e.Bounds);
					}
				}
				comboItem item = this.cmbUser.Items[e.Index] as comboItem;
				if (item != null)
				{
					Image image = item.Img;
					// The icon sits 18 pixels in from the bounds width. For a width of 164 it
					// spans x 146 to 161 at the row's Y. The rectangle is stored under the item
					// text, replacing the one from the previous draw.
					Rectangle iconRect = new Rectangle(e.Bounds.Width - 18, e.Bounds.Y, 16, 16);
					string key = ((ComboBox)sender).Items[e.Index].ToString();
					this.itemRects[key] = iconRect;
					if (image != null && (e.State & DrawItemState.Selected) != DrawItemState.None)
					{
						e.Graphics.DrawImage(image, iconRect);
					}
					string itemText = ((ComboBox)sender).Items[e.Index].ToString();
					e.Graphics.DrawString(itemText, ((Control)sender).Font, Brushes.Black, (float)e.Bounds.X, (float)e.Bounds.Y);
				}
			}
		}

		private void cmbUser_MouseUp(object sender, MouseEventArgs e)
		{
			Console.WriteLine(this.cmbUser.Text);
		}

		private void cmbUser_SelectedValueChanged(object sender, EventArgs e)
		{
			// Picking another account always clears auto-login, so it has to be ticked again for
			// that account. Showing its remember flag removes nothing from the store.
			this.chkAutoLogin.Checked = false;
			this.showingAccount = true;
			bool flag = AppLimits.AccountStore.Accounts.ContainsKey(this.cmbUser.Text);
			if (flag)
			{
				this.txtPassword.Text = AppLimits.AccountStore.Accounts[this.cmbUser.Text].Password;
				this.chkRemember.Checked = AppLimits.AccountStore.Accounts[this.cmbUser.Text].RememberPassword;
			}
			else
			{
				this.txtPassword.Text = "";
				this.chkRemember.Checked = false;
			}
			this.showingAccount = false;
		}

		private void cmbUser_DropDown(object sender, EventArgs e)
		{
			// listHooked makes the hook run once, so the handlers are not subscribed twice. They
			// are attached before AssignHandle.
			if (!this.listHooked)
			{
				login.ComboBoxInfo info = default(login.ComboBoxInfo);
				info.Size = Marshal.SizeOf<login.ComboBoxInfo>(info);
				login.GetComboBoxInfo(this.cmbUser.Handle, out info);
				this.listHandle = info.EditHandle;
				this.nativeCombo.MouseDown += new MouseEventHandler(this.listBox_MouseDown);
				this.nativeCombo.MouseMovement += new MouseEventHandler(this.listBox_MouseMove);
				this.nativeCombo.AssignHandle(this.listHandle);
				this.listHooked = true;
			}
		}

		private void listBox_MouseMove(object sender, MouseEventArgs e)
		{
			try
			{
				if (this.cmbUser.DroppedDown)
				{
					// The first recorded rectangle that contains the pointer shows the tooltip,
					// offset by the combo height on both axes. If none matches, the tooltip text
					// is cleared.
					foreach (KeyValuePair<string, Rectangle> keyValuePair in this.itemRects)
					{
						Rectangle value = keyValuePair.Value;
						if (value.Contains(e.Location))
						{
							this.toolTip.Show(StringTable.StringLookup.GetText2(4490), this.cmbUser, e.X + this.cmbUser.Height, e.Y + this.cmbUser.Height);
							return;
						}
					}
					this.toolTip.SetToolTip(this.cmbUser, "");
				}
				else
				{
					this.toolTip.SetToolTip(this.cmbUser, "");
				}
			}
			catch
			{
			}
		}

		private void listBox_MouseDown(object sender, MouseEventArgs e)
		{
			try
			{
				bool flag = this.cmbUser.DroppedDown;
				if (flag)
				{
					// Only the first matching rectangle is handled, and the loop breaks whatever
					// the answer, so one click gives at most one prompt. A Yes removes the account
					// by its key and rebuilds the list.
					foreach (KeyValuePair<string, Rectangle> keyValuePair in this.itemRects)
					{
						Rectangle value = keyValuePair.Value;
						bool flag2 = value.Contains(e.Location);
						if (flag2)
						{
							string text = "确认要删除 " + keyValuePair.Key.ToString() + " 服务器";
							DialogResult dialogResult = MessageBox.Show(text, text, MessageBoxButtons.YesNo);
							bool flag3 = dialogResult == DialogResult.Yes;
							if (flag3)
							{
								AppLimits.AccountStore.RemoveAccount(keyValuePair.Key.ToString());
								this.c_刷新会员列表();
							}
							break;
						}
					}
				}
			}
			catch
			{
			}
		}

		private void cmbUser_MouseEnter(object sender, EventArgs e)
		{
		}

		private void cmbUser_MouseHover(object sender, EventArgs e)
		{
		}

		private void chkAutoLogin_CheckedChanged(object sender, EventArgs e)
		{
			// Ticking auto-login forces remember on. Unticking it leaves remember as it is.
			bool isAutoLogin = this.chkAutoLogin.Checked;
			if (isAutoLogin)
			{
				this.chkRemember.Checked = true;
			}
		}

		private void chkRemember_CheckedChanged(object sender, EventArgs e)
		{
			// Unchecking remember removes the stored account for the current name and clears the
			// saved password right away; showing a picked account's flag does not.
			bool flag = !this.chkRemember.Checked && !this.showingAccount;
			if (flag)
			{
				AppLimits.AccountStore.SavedPassword = "";
				AppLimits.AccountStore.RemoveAccount(this.cmbUser.Text);
				// This also unticks auto-login, which does not re-tick remember because the
				// handler only acts on a tick.
				this.chkAutoLogin.Checked = false;
			}
		}

		private void btnRegister_Click(object sender, EventArgs e)
		{
			try
			{
				if (this.cmbUser.Text.Trim() != "")
				{
					// A non-blank name is placed on the clipboard before NetHelper.url_Reg is
					// started. Any exception here is swallowed.
					Clipboard.SetText(this.cmbUser.Text);
				}
				Process.Start(NetHelper.url_Reg);
			}
			catch
			{
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The designer setup also wires login_Load to Load, which is why it runs before the
		/// InitForm handler added in the constructor. cmbUser is OwnerDrawVariable with an
		/// ItemHeight of 16, the same as the icon rectangle.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(login));
			this.cmbUser = new ComboBox();
			this.lblUser = new Label();
			this.lblPassword = new Label();
			this.txtPassword = new TextBox();
			this.chkRemember = new CheckBox();
			this.chkAutoLogin = new CheckBox();
			this.btnEnter = new Button();
			this.imageList = new ImageList(this.components);
			this.toolTip = new ToolTip(this.components);
			this.btnLogin = new Button();
			this.btnRegister = new Button();
			this.SuspendLayout();
			this.cmbUser.DrawMode = DrawMode.OwnerDrawVariable;
			this.cmbUser.FormattingEnabled = true;
			this.cmbUser.ItemHeight = 16;
			this.cmbUser.Location = new Point(84, 53);
			this.cmbUser.Name = StringTable.StringLookup.GetText2(33644);
			this.cmbUser.Size = new Size(164, 22);
			this.cmbUser.TabIndex = 6;
			this.cmbUser.DrawItem += new DrawItemEventHandler(this.cmbUser_DrawItem);
			this.cmbUser.DropDown += new EventHandler(this.cmbUser_DropDown);
			this.cmbUser.SelectionChangeCommitted += new EventHandler(this.cmbUser_SelectionChangeCommitted);
			this.cmbUser.SelectedValueChanged += new EventHandler(this.cmbUser_SelectedValueChanged);
			this.cmbUser.MouseEnter += new EventHandler(this.cmbUser_MouseEnter);
			this.cmbUser.MouseHover += new EventHandler(this.cmbUser_MouseHover);
			this.cmbUser.MouseUp += new MouseEventHandler(this.cmbUser_MouseUp);
			this.lblUser.AutoSize = true;
			this.lblUser.Location = new Point(23, 58);
			this.lblUser.Name = StringTable.StringLookup.GetText2(1954);
			this.lblUser.Size = new Size(53, 12);
			this.lblUser.TabIndex = 7;
			this.lblUser.Text = StringTable.StringLookup.GetText2(33670);
			this.lblPassword.AutoSize = true;
			this.lblPassword.Location = new Point(23, 92);
			this.lblPassword.Name = StringTable.StringLookup.GetText2(4118);
			this.lblPassword.Size = new Size(53, 12);
			this.lblPassword.TabIndex = 8;
			this.lblPassword.Text = StringTable.StringLookup.GetText2(33682);
			this.txtPassword.Location = new Point(84, 89);
			this.txtPassword.Name = StringTable.StringLookup.GetText2(33696);
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.Size = new Size(164, 21);
			this.txtPassword.TabIndex = 9;
			this.chkRemember.AutoSize = true;
			this.chkRemember.Location = new Point(29, 136);
			this.chkRemember.Name = StringTable.StringLookup.GetText2(33732);
			this.chkRemember.Size = new Size(72, 16);
			this.chkRemember.TabIndex = 10;
			this.chkRemember.Text = StringTable.StringLookup.GetText2(33776);
			this.chkRemember.UseVisualStyleBackColor = true;
			this.chkRemember.CheckedChanged += new EventHandler(this.chkRemember_CheckedChanged);
			this.chkAutoLogin.AutoSize = true;
			this.chkAutoLogin.Location = new Point(124, 136);
			this.chkAutoLogin.Name = StringTable.StringLookup.GetText2(33788);
			this.chkAutoLogin.Size = new Size(72, 16);
			this.chkAutoLogin.TabIndex = 11;
			this.chkAutoLogin.Text = StringTable.StringLookup.GetText2(33830);
			this.chkAutoLogin.UseVisualStyleBackColor = true;
			this.chkAutoLogin.CheckedChanged += new EventHandler(this.chkAutoLogin_CheckedChanged);
			this.btnEnter.Location = new Point(254, 158);
			this.btnEnter.Name = StringTable.StringLookup.GetText2(158);
			this.btnEnter.Size = new Size(0, 0);
			this.btnEnter.TabIndex = 13;
			this.btnEnter.Text = StringTable.StringLookup.GetText2(158);
			this.btnEnter.UseVisualStyleBackColor = true;
			this.btnEnter.Click += new EventHandler(this.btnEnter_Click);
			this.imageList.ImageStream = (ImageListStreamer)resources.GetObject(StringTable.StringLookup.GetText2(33842));
			this.imageList.TransparentColor = Color.Transparent;
			this.imageList.Images.SetKeyName(0, StringTable.StringLookup.GetText2(33564));
			this.toolTip.AutoPopDelay = 5000;
			this.toolTip.InitialDelay = 500;
			this.toolTip.ReshowDelay = 100;
			this.btnLogin.Location = new Point(193, 173);
			this.btnLogin.Name = StringTable.StringLookup.GetText2(33890);
			this.btnLogin.Size = new Size(55, 30);
			this.btnLogin.TabIndex = 27;
			this.btnLogin.Text = StringTable.StringLookup.GetText2(18416);
			this.btnLogin.UseVisualStyleBackColor = true;
			this.btnLogin.Click += new EventHandler(this.btnLogin_Click);
			this.btnRegister.Location = new Point(25, 173);
			this.btnRegister.Name = StringTable.StringLookup.GetText2(33918);
			this.btnRegister.Size = new Size(55, 30);
			this.btnRegister.TabIndex = 27;
			this.btnRegister.Text = StringTable.StringLookup.GetText2(33942);
			this.btnRegister.UseVisualStyleBackColor = true;
			this.btnRegister.Click += new EventHandler(this.btnRegister_Click);
			this.AcceptButton = this.btnEnter;
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(280, 210);
			this.Controls.Add(this.btnRegister);
			this.Controls.Add(this.btnLogin);
			this.Controls.Add(this.btnEnter);
			this.Controls.Add(this.chkAutoLogin);
			this.Controls.Add(this.chkRemember);
			this.Controls.Add(this.txtPassword);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.lblUser);
			this.Controls.Add(this.cmbUser);
			this.Name = StringTable.StringLookup.GetText2(33950);
			this.ShowBorderColor = Color.FromArgb(0, 125, 0);
			this.ShowBorderLine = true;
			this.ShowClose = true;
			this.ShowMiddleLine = true;
			this.ShowTitle = true;
			this.Text = StringTable.StringLookup.GetText2(18416);
			this.Load += new EventHandler(this.login_Load);
			this.Controls.SetChildIndex(this.cmbUser, 0);
			this.Controls.SetChildIndex(this.lblUser, 0);
			this.Controls.SetChildIndex(this.lblPassword, 0);
			this.Controls.SetChildIndex(this.txtPassword, 0);
			this.Controls.SetChildIndex(this.chkRemember, 0);
			this.Controls.SetChildIndex(this.chkAutoLogin, 0);
			this.Controls.SetChildIndex(this.btnEnter, 0);
			this.Controls.SetChildIndex(this.btnLogin, 0);
			this.Controls.SetChildIndex(this.btnRegister, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// itemRects and nativeCombo are created before InitializeComponent, so the handlers it
		/// wires find them ready.
		/// </summary>
		public login()
		{
			this.nativeCombo = new login.NativeCombo();
			this.itemRects = new Dictionary<string, Rectangle>();
			this.InitializeComponent();
			this.Load += new EventHandler(this.InitForm);
			this.FormClosing += new FormClosingEventHandler(this.login_FormClosing);
		}

		/// <summary>
		/// Both static fields start empty, so InitForm skips them until btnLogin_Click sets them.
		/// They keep their values across instances of the form.
		/// </summary>
		static login()
		{
			login.userName = "";
			login.userPwd = "";
		}

		private void LoginThread()
		{
			string message = "";
			// CheckLogin may put failure text into message through the ref parameter. The failure
			// branch reads that text.
			bool flag = AppLimits.AccountStore.CheckLogin(this.User1, this.Password1, ref message);
			if (flag)
			{
				// On success the store keeps the auto-login flag, the name and the password as its
				// saved pair. The account is added with the remember flag, and then the whole set
				// is written.
				AppLimits.AccountStore.RememberPassword = this.chkAutoLogin.Checked;
				AppLimits.AccountStore.SavedUserName = this.User1;
				AppLimits.AccountStore.SavedPassword = this.Password1;
				AppLimits.AccountStore.SaveAccount(this.User1, this.Password1, this.chkRemember.Checked);
				AppLimits.AccountStore.SaveAccounts();
				// isClosing is set in FormClosing. It keeps Invoke from being aimed at a form that
				// is going away; a window closed between the check and the Invoke is caught.
				try
				{
					bool flag2 = !this.isClosing;
					if (flag2)
					{
						this.Invoke(new MethodInvoker(this.OnLoginSucceeded));
					}
				}
				catch
				{
				}
			}
			else
			{
				// The failure branch re-enables the button, and shows a message only when
				// CheckLogin returned message text.
				try
				{
					bool flag4 = !this.isClosing;
					if (flag4)
					{
						this.Invoke(new MethodInvoker(delegate()
						{
							this.Text = StringTable.StringLookup.GetText2(38456);
							bool flag3 = message != "";
							if (flag3)
							{
								MessageDialog.ShowOk(StringTable.StringLookup.GetText2(38470), message, this);
							}
							this.btnLogin.Enabled = true;
						}));
					}
				}
				catch
				{
				}
			}
		}

		private void OnLoginSucceeded()
		{
			// The success dialog joins two looked-up texts with the store's product name and
			// version. Close then raises FormClosing, which sets isClosing.
			this.Text = StringTable.StringLookup.GetText2(33964);
			MessageDialog.ShowOk(StringTable.StringLookup.GetText2(30204), StringTable.StringLookup.GetText2(33978) + AppLimits.AccountStore.GetProductName() + StringTable.StringLookup.GetText2(33990) + AppLimits.AccountStore.GetProductVersion(), this);
			this.btnLogin.Enabled = true;
			this.Close();
		}

		/// <summary>
		/// Cleaned copies set by DoLogin and read by LoginThread.
		/// </summary>
		public string Password1;

		public string User1;

		private bool isClosing;

		/// <summary>
		/// True only while cmbUser_SelectedValueChanged copies a picked account into the fields.
		/// </summary>
		private bool showingAccount;

		private bool listHooked;

		private IntPtr listHandle;

		private login.NativeCombo nativeCombo;

		/// <summary>
		/// Maps each item's text to the icon rectangle from its most recent draw. The mouse
		/// handlers hit-test against these rectangles.
		/// </summary>
		private Dictionary<string, Rectangle> itemRects;

		public static string userName;

		public static string userPwd;

		private IContainer components;

		private ComboBox cmbUser;

		private Label lblUser;

		private Label lblPassword;

		private TextBox txtPassword;

		private CheckBox chkRemember;

		private CheckBox chkAutoLogin;

		private Button btnEnter;

		private ImageList imageList;

		private ToolTip toolTip;

		private Button btnLogin;

		private Button btnRegister;

		/// <summary>
		/// A window subclass that raises MouseDown for message 513 and MouseMovement for message
		/// 512. It then passes every message on to the base WndProc.
		/// </summary>
		public class NativeCombo : NativeWindow
		{
			public event MouseEventHandler MouseDown;

			public event MouseEventHandler MouseMovement;

			protected override void WndProc(ref Message m)
			{
				if (m.Msg == 513)
				{
					// x is the low 8 bits of LParam and y is the bits from 16 up. For an LParam of
					// 0x00140032, x is 50 and y is 20.
					int x = m.LParam.ToInt32() & 255;
					int y = m.LParam.ToInt32() >> 16;
					if (this.MouseDown != null)
					{
						this.MouseDown(null, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
					}
				}
				else
				{
					if (m.Msg == 512)
					{
						int x = m.LParam.ToInt32() & 255;
						int y = m.LParam.ToInt32() >> 16;
						if (this.MouseMovement != null)
						{
							this.MouseMovement(null, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
						}
					}
				}
				base.WndProc(ref m);
			}
		}

		/// <summary>
		/// Size has to be set to the marshalled size of the struct before it is filled. EditHandle
		/// is the field that cmbUser_DropDown hooks.
		/// </summary>
		private struct ComboBoxInfo
		{
			public int Size;

			public login.NativeRect ButtonRect;

			public login.NativeRect ListRect;

			public int ButtonState;

			public IntPtr ComboHandle;

			public IntPtr ListHandle;

			public IntPtr EditHandle;
		}

		private struct NativeRect
		{
			public int Left;

			public int Top;

			public int Right;

			public int Bottom;
		}
	}
}
