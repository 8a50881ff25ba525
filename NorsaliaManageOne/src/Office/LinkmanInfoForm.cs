/*
 * Edits one row of the Linkmans table in a dialog. It also opens the linked customer, launches the
 * home page and exports the contact as a vCard file. The creator sets Id (0 for a new contact)
 * and, if wanted, CustomerID before the form is shown, because the Load event passes Id to
 * LoadLinkman, which fills the editors from the record or sets defaults. The constructor fills the
 * customer lookup from Customers first, so LoadLinkman can select a customer by value. Saving
 * writes every editor back through one SqlRecord, stores the picture in a second step, and closes
 * the form with DialogResult.OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Norsalia.ManageOne.CRM;
using Norsalia.Utils;
using Norsalia.Utils.Mime.vCard;

namespace Norsalia.ManageOne.Office
{
  /// <summary>
  /// Fixed-size modal dialog. cancelButton is both the form's CancelButton and carries
  /// DialogResult.Cancel, so Escape or that button closes it as cancelled.
  /// </summary>
  public class LinkmanInfoForm : XtraForm
  {
    private ButtonEdit homePageEdit;
    private DateEdit birthdayDateEdit;
    private DateEdit dateEdit;
    private GroupControl baseInfoGroup;
    private GroupControl contactGroup;
    private GroupControl networkGroup;
    private GroupControl otherGroup;
    private IContainer components;
    /// <summary>
    /// Primary key of the contact being edited. When a picture is saved for a new contact,
    /// SaveButton_Click replaces 0 with the highest Id in Linkmans. Because the field is public,
    /// that value can still be read after the form closes.
    /// </summary>
    public int Id;
    // The customer whose window makes a new contact.
    internal int CustomerID;
    private ImageComboBoxEdit genderComboBox;
    private LabelControl jobLabel;
    private LabelControl nickNameLabel;
    private LabelControl qqLabel;
    private LabelControl emailLabel;
    private LabelControl memoLabel;
    private LabelControl levelLabel;
    private LabelControl birthdayLabel;
    private LabelControl dateLabel;
    private LabelControl customerLabel;
    private LabelControl phoneLabel;
    private LabelControl nameLabel;
    private LabelControl genderLabel;
    private LabelControl mobileLabel;
    private LabelControl postCodeLabel;
    private LabelControl addressLabel;
    private LabelControl faxLabel;
    private LabelControl homePhoneLabel;
    private LabelControl homePageLabel;
    /// <summary>
    /// Its EditValue holds a customer Id. SaveButton_Click writes 0 when it is null or empty, and
    /// CustomerButton_Click treats 0 as no customer.
    /// </summary>
    private LookUpEdit customerLookUpEdit;
    private MemoEdit memoEdit;
    private PictureEdit photoPictureEdit;
    private SimpleButton saveButton;
    private SimpleButton cancelButton;
    private SimpleButton exportButton;
    private SimpleButton customerButton;
    private TextEdit nickNameEdit;
    private TextEdit mobileEdit;
    private TextEdit phoneEdit;
    private TextEdit homePhoneEdit;
    private TextEdit addressEdit;
    private TextEdit postCodeEdit;
    private TextEdit faxEdit;
    private TextEdit nameEdit;
    private TextEdit jobEdit;
    private TextEdit qqEdit;
    private TextEdit emailEdit;
    /// <summary>
    /// Its Value is written straight to the Level column and is set from that column on load.
    /// </summary>
    private TrackBarControl levelTrackBar;

    public LinkmanInfoForm()
    {
      // InitializeComponent must run first, because it creates the lookup and the five columns
      // that the following lines configure.
      this.InitializeComponent();
      // Every customer row is loaded once. Id is the value stored in Linkmans.Customer, and Name
      // is what the user sees.
      this.customerLookUpEdit.Properties.DataSource = AppObjects.AccessDB.GetDataTable("SELECT * FROM Customers", "Id");
      this.customerLookUpEdit.Properties.ValueMember = "Id";
      this.customerLookUpEdit.Properties.DisplayMember = "Name";
      this.customerLookUpEdit.Properties.NullText = "";
      // Column 0 is the Id column. It stays hidden, yet it remains the value member.
      this.customerLookUpEdit.Properties.Columns[0].Visible = false;
      // The first customer is preselected. LoadLinkman overwrites this choice for an existing
      // contact or one made from a customer's window.
      this.customerLookUpEdit.ItemIndex = 0;
    }

    /// <summary>
    /// Handles the single Redo-style button that InitializeComponent adds to homePageEdit.
    /// </summary>
    private void HomePageEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
    {
      string url = this.homePageEdit.Text.Trim();
      // A blank field does nothing. Any other text goes to the shell, which opens it with the
      // associated program.
      if (url == "")
        return;
      Api.ShellExecute(this.Handle, "open", url, null, null, 1);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Runs when the form is first shown, so Id and CustomerID are read at that moment, not when
    /// the form is constructed.
    /// </summary>
    private void LinkmanInfoForm_Load(object sender, EventArgs e) => this.LoadLinkman(this.Id);

    /// <summary>
    /// Id 0 means a new contact. Its fields are not filled in. Gender defaults to "男" and the
    /// default photo file is shown.
    /// </summary>
    private void LoadLinkman(int id)
    {
      if (id == 0)
      {
        Tools.FillImageComboBoxList(this.genderComboBox, "LinkmanGender", "男");
        this.ShowPhoto(FileHelper.GetFileBytes(MyStrings.DefaultPhoto));
        // With CustomerID at 0, the constructor's first-customer preselection stays in place.
        if (this.CustomerID != 0)
          this.customerLookUpEdit.EditValue = CustomerID;
        return;
      }
      // FetchValue loads the row for id. Each column below is then read by name through the
      // indexer.
      SqlRecord sqlRecord = new SqlRecord("Linkmans", id);
      sqlRecord.FetchValue();
      this.nameEdit.Text = sqlRecord["Name"].ToString();
      // This is an unboxing cast, so the Customer value must be a boxed int or the load stops with
      // an InvalidCastException.
      this.customerLookUpEdit.EditValue = (int)sqlRecord["Customer"];
      this.jobEdit.Text = sqlRecord["Job"].ToString();
      this.nickNameEdit.Text = sqlRecord["NickName"].ToString();
      // The stored gender is passed as the selected value, so the list is rebuilt with the saved
      // entry chosen.
      Tools.FillImageComboBoxList(this.genderComboBox, "LinkmanGender", sqlRecord["Gender"].ToString());
      this.mobileEdit.Text = sqlRecord["Mobile"].ToString();
      this.homePhoneEdit.Text = sqlRecord["HomePhone"].ToString();
      this.phoneEdit.Text = sqlRecord["Phone"].ToString();
      this.faxEdit.Text = sqlRecord["Fax"].ToString();
      this.addressEdit.Text = sqlRecord["Address"].ToString();
      this.postCodeEdit.Text = sqlRecord["Department"].ToString();
      this.emailEdit.Text = sqlRecord["Email"].ToString();
      this.qqEdit.Text = sqlRecord["QQ/MSN"].ToString();
      this.homePageEdit.Text = sqlRecord["Photo"].ToString();
      this.levelTrackBar.Value = (int) sqlRecord["Level"];
      // An empty text value marks a missing date. DateTime.MinValue is also treated as unset, so
      // the editor stays blank.
      object value = sqlRecord["Birthday"];
      if (!string.IsNullOrEmpty(value.ToString()))
      {
        // This is reached only when the value's text is not empty, and the cast then requires a
        // boxed DateTime.
        DateTime birthday = (DateTime) value;
        if (birthday != DateTime.MinValue)
          this.birthdayDateEdit.DateTime = birthday;
      }
      value = sqlRecord["Date"];
      if (!string.IsNullOrEmpty(value.ToString()))
      {
        DateTime date = (DateTime) value;
        if (date != DateTime.MinValue)
          this.dateEdit.DateTime = date;
      }
      this.memoEdit.Text = sqlRecord["Mark"].ToString();
      // A missing or non-binary Photograph value leaves the current image in place instead of
      // failing the load.
      try
      {
        this.ShowPhoto((byte[]) sqlRecord["Photograph"]);
      }
      catch
      {
      }
    }

    /// <summary>
    /// Null or zero-length bytes leave the displayed image unchanged. A record without a photo
    /// keeps whatever was shown before.
    /// </summary>
    private void ShowPhoto(byte[] bytesPhotograph)
    {
      if (bytesPhotograph == null || bytesPhotograph.Length == 0)
        return;
      // The stream wraps the same array. After the write its position sits at the end, so it is
      // rewound to 0 and the Bitmap decodes from the first byte.
      MemoryStream memoryStream = new MemoryStream(bytesPhotograph, true);
      memoryStream.Write(bytesPhotograph, 0, bytesPhotograph.Length);
      memoryStream.Position = 0L;
      this.photoPictureEdit.Image = new Bitmap(memoryStream);
    }

    /// <summary>
    /// Lays out four stacked groups at y = 13, 140, 267 and 374, with the buttons at y = 502.
    /// Besides Load, it wires four control events: save, export, the customer button and the home
    /// page button.
    /// </summary>
    private void InitializeComponent()
    {
      SuperToolTip superToolTip = new SuperToolTip();
      ToolTipTitleItem toolTipTitleItem = new ToolTipTitleItem();
      ToolTipItem toolTipItem = new ToolTipItem();
      this.levelTrackBar = new TrackBarControl();
      this.memoEdit = new MemoEdit();
      this.birthdayDateEdit = new DateEdit();
      this.qqEdit = new TextEdit();
      this.emailEdit = new TextEdit();
      this.addressEdit = new TextEdit();
      this.postCodeEdit = new TextEdit();
      this.faxEdit = new TextEdit();
      this.mobileEdit = new TextEdit();
      this.homePhoneEdit = new TextEdit();
      this.genderComboBox = new ImageComboBoxEdit();
      this.jobEdit = new TextEdit();
      this.nameEdit = new TextEdit();
      this.photoPictureEdit = new PictureEdit();
      this.nickNameEdit = new TextEdit();
      this.saveButton = new SimpleButton();
      this.cancelButton = new SimpleButton();
      this.baseInfoGroup = new GroupControl();
      this.customerButton = new SimpleButton();
      this.customerLookUpEdit = new LookUpEdit();
      this.genderLabel = new LabelControl();
      this.jobLabel = new LabelControl();
      this.customerLabel = new LabelControl();
      this.nickNameLabel = new LabelControl();
      this.nameLabel = new LabelControl();
      this.contactGroup = new GroupControl();
      this.mobileLabel = new LabelControl();
      this.postCodeLabel = new LabelControl();
      this.addressLabel = new LabelControl();
      this.faxLabel = new LabelControl();
      this.phoneLabel = new LabelControl();
      this.homePhoneLabel = new LabelControl();
      this.phoneEdit = new TextEdit();
      this.networkGroup = new GroupControl();
      this.homePageEdit = new ButtonEdit();
      this.homePageLabel = new LabelControl();
      this.qqLabel = new LabelControl();
      this.emailLabel = new LabelControl();
      this.otherGroup = new GroupControl();
      this.dateEdit = new DateEdit();
      this.memoLabel = new LabelControl();
      this.levelLabel = new LabelControl();
      this.dateLabel = new LabelControl();
      this.birthdayLabel = new LabelControl();
      this.exportButton = new SimpleButton();
      ((ISupportInitialize) this.levelTrackBar).BeginInit();
      ((ISupportInitialize) this.levelTrackBar.Properties).BeginInit();
      ((ISupportInitialize) this.memoEdit.Properties).BeginInit();
      ((ISupportInitialize) this.birthdayDateEdit.Properties.VistaTimeProperties).BeginInit();
      ((ISupportInitialize) this.birthdayDateEdit.Properties).BeginInit();
      ((ISupportInitialize) this.qqEdit.Properties).BeginInit();
      ((ISupportInitialize) this.emailEdit.Properties).BeginInit();
      ((ISupportInitialize) this.addressEdit.Properties).BeginInit();
      ((ISupportInitialize) this.postCodeEdit.Properties).BeginInit();
      ((ISupportInitialize) this.faxEdit.Properties).BeginInit();
      ((ISupportInitialize) this.mobileEdit.Properties).BeginInit();
      ((ISupportInitialize) this.homePhoneEdit.Properties).BeginInit();
      ((ISupportInitialize) this.genderComboBox.Properties).BeginInit();
      ((ISupportInitialize) this.jobEdit.Properties).BeginInit();
      ((ISupportInitialize) this.nameEdit.Properties).BeginInit();
      ((ISupportInitialize) this.photoPictureEdit.Properties).BeginInit();
      ((ISupportInitialize) this.nickNameEdit.Properties).BeginInit();
      ((ISupportInitialize) this.baseInfoGroup).BeginInit();
      this.baseInfoGroup.SuspendLayout();
      ((ISupportInitialize) this.customerLookUpEdit.Properties).BeginInit();
      ((ISupportInitialize) this.contactGroup).BeginInit();
      this.contactGroup.SuspendLayout();
      ((ISupportInitialize) this.phoneEdit.Properties).BeginInit();
      ((ISupportInitialize) this.networkGroup).BeginInit();
      this.networkGroup.SuspendLayout();
      ((ISupportInitialize) this.homePageEdit.Properties).BeginInit();
      ((ISupportInitialize) this.otherGroup).BeginInit();
      this.otherGroup.SuspendLayout();
      ((ISupportInitialize) this.dateEdit.Properties.VistaTimeProperties).BeginInit();
      ((ISupportInitialize) this.dateEdit.Properties).BeginInit();
      this.SuspendLayout();
      this.levelTrackBar.EditValue = null;
      this.levelTrackBar.Location = new Point(390, 30);
      this.levelTrackBar.Name = "levelTrackBar";
      this.levelTrackBar.Properties.AllowFocused = false;
      this.levelTrackBar.Properties.BorderStyle = BorderStyles.NoBorder;
      this.levelTrackBar.Properties.TickStyle = TickStyle.None;
      this.levelTrackBar.Size = new Size(216, 45);
      this.levelTrackBar.TabIndex = 5;
      this.memoEdit.Location = new Point(59, 61);
      this.memoEdit.Name = "memoEdit";
      this.memoEdit.Size = new Size(546, 52);
      this.memoEdit.TabIndex = 7;
      this.birthdayDateEdit.EditValue = null;
      this.birthdayDateEdit.Location = new Point(59, 31);
      this.birthdayDateEdit.Name = "birthdayDateEdit";
      this.birthdayDateEdit.Properties.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton(ButtonPredefines.Combo)
      });
      this.birthdayDateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton()
      });
      this.birthdayDateEdit.Size = new Size(86, 20);
      this.birthdayDateEdit.TabIndex = 1;
      this.qqEdit.Location = new Point(390, 38);
      this.qqEdit.Name = "qqEdit";
      this.qqEdit.Size = new Size(216, 20);
      this.qqEdit.TabIndex = 3;
      this.emailEdit.Location = new Point(69, 38);
      this.emailEdit.Name = "emailEdit";
      this.emailEdit.Size = new Size(244, 20);
      this.emailEdit.TabIndex = 1;
      this.addressEdit.Location = new Point(69, 92);
      this.addressEdit.Name = "addressEdit";
      this.addressEdit.Size = new Size(244, 20);
      this.addressEdit.TabIndex = 9;
      this.postCodeEdit.Location = new Point(390, 92);
      this.postCodeEdit.Name = "postCodeEdit";
      this.postCodeEdit.Size = new Size(216, 20);
      this.postCodeEdit.TabIndex = 11;
      this.faxEdit.Location = new Point(390, 64);
      this.faxEdit.Name = "faxEdit";
      this.faxEdit.Size = new Size(216, 20);
      this.faxEdit.TabIndex = 7;
      this.mobileEdit.Location = new Point(69, 64);
      this.mobileEdit.Name = "mobileEdit";
      this.mobileEdit.Size = new Size(244, 20);
      this.mobileEdit.TabIndex = 5;
      this.homePhoneEdit.Location = new Point(69, 36);
      this.homePhoneEdit.Name = "homePhoneEdit";
      this.homePhoneEdit.Size = new Size(244, 20);
      this.homePhoneEdit.TabIndex = 1;
      this.genderComboBox.Location = new Point(176, 81);
      this.genderComboBox.Name = "genderComboBox";
      this.genderComboBox.Properties.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton(ButtonPredefines.Combo)
      });
      this.genderComboBox.Size = new Size(136, 20);
      this.genderComboBox.TabIndex = 10;
      this.jobEdit.Location = new Point(176, 53);
      this.jobEdit.Name = "jobEdit";
      this.jobEdit.Size = new Size(136, 20);
      this.jobEdit.TabIndex = 6;
      this.nameEdit.Location = new Point(176, 25);
      this.nameEdit.Name = "nameEdit";
      this.nameEdit.Size = new Size(136, 20);
      this.nameEdit.TabIndex = 2;
      this.photoPictureEdit.Location = new Point(6, 25);
      this.photoPictureEdit.Name = "photoPictureEdit";
      this.photoPictureEdit.Properties.Appearance.BackColor = Color.Transparent;
      this.photoPictureEdit.Properties.Appearance.ForeColor = Color.Black;
      this.photoPictureEdit.Properties.Appearance.Options.UseBackColor = true;
      this.photoPictureEdit.Properties.Appearance.Options.UseForeColor = true;
      this.photoPictureEdit.Properties.SizeMode = PictureSizeMode.Zoom;
      this.photoPictureEdit.Size = new Size(97, 88);
      toolTipTitleItem.Text = "提示";
      toolTipItem.Appearance.Options.UseImage = true;
      toolTipItem.LeftIndent = 6;
      toolTipItem.Text = "请复制相应图片到当前目录 Photos 下。";
      superToolTip.Items.Add(toolTipTitleItem);
      superToolTip.Items.Add(toolTipItem);
      this.photoPictureEdit.SuperTip = superToolTip;
      this.photoPictureEdit.TabIndex = 0;
      this.nickNameEdit.Location = new Point(390, 53);
      this.nickNameEdit.Name = "nickNameEdit";
      this.nickNameEdit.Size = new Size(216, 20);
      this.nickNameEdit.TabIndex = 8;
      this.saveButton.Location = new Point(433, 502);
      this.saveButton.Name = "saveButton";
      this.saveButton.Size = new Size(87, 25);
      this.saveButton.TabIndex = 4;
      this.saveButton.Text = "保存(&S)";
      this.saveButton.Click += new EventHandler(this.SaveButton_Click);
      this.cancelButton.DialogResult = DialogResult.Cancel;
      this.cancelButton.Location = new Point(538, 502);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new Size(87, 25);
      this.cancelButton.TabIndex = 5;
      this.cancelButton.Text = "取消(&C)";
      this.baseInfoGroup.Controls.Add(customerButton);
      this.baseInfoGroup.Controls.Add(customerLookUpEdit);
      this.baseInfoGroup.Controls.Add(genderLabel);
      this.baseInfoGroup.Controls.Add(jobLabel);
      this.baseInfoGroup.Controls.Add(customerLabel);
      this.baseInfoGroup.Controls.Add(nickNameLabel);
      this.baseInfoGroup.Controls.Add(nameLabel);
      this.baseInfoGroup.Controls.Add(photoPictureEdit);
      this.baseInfoGroup.Controls.Add(nameEdit);
      this.baseInfoGroup.Controls.Add(jobEdit);
      this.baseInfoGroup.Controls.Add(nickNameEdit);
      this.baseInfoGroup.Controls.Add(genderComboBox);
      this.baseInfoGroup.Location = new Point(14, 13);
      this.baseInfoGroup.Name = "baseInfoGroup";
      this.baseInfoGroup.Size = new Size(611, 121);
      this.baseInfoGroup.TabIndex = 0;
      this.baseInfoGroup.Text = "联系人信息 ";
      this.customerButton.Image = com.norsalia.Properties.Resources.preview;
      this.customerButton.Location = new Point(577, 25);
      this.customerButton.Name = "customerButton";
      this.customerButton.Size = new Size(28, 22);
      this.customerButton.TabIndex = 12;
      this.customerButton.Text = "...";
      this.customerButton.Click += new EventHandler(this.CustomerButton_Click);
      this.customerLookUpEdit.Location = new Point(390, 25);
      this.customerLookUpEdit.Name = "customerLookUpEdit";
      this.customerLookUpEdit.Properties.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton(ButtonPredefines.Combo)
      });
      this.customerLookUpEdit.Properties.Columns.AddRange(new LookUpColumnInfo[5]
      {
        new LookUpColumnInfo("Id", "Id", 20, FormatType.None, "", false, HorzAlignment.Default),
        new LookUpColumnInfo("Name", 60, "名称"),
        new LookUpColumnInfo("Type", "类型"),
        new LookUpColumnInfo("Tel", "电话"),
        new LookUpColumnInfo("Address", "地址")
      });
      this.customerLookUpEdit.Properties.NullText = "";
      this.customerLookUpEdit.Properties.PopupWidth = 400;
      this.customerLookUpEdit.Size = new Size(181, 20);
      this.customerLookUpEdit.TabIndex = 11;
      this.genderLabel.Location = new Point(110, 84);
      this.genderLabel.Name = "genderLabel";
      this.genderLabel.Size = new Size(24, 14);
      this.genderLabel.TabIndex = 9;
      this.genderLabel.Text = "性别";
      this.jobLabel.Location = new Point(108, 56);
      this.jobLabel.Name = "jobLabel";
      this.jobLabel.Size = new Size(53, 14);
      this.jobLabel.TabIndex = 5;
      this.jobLabel.Text = "职务";
      this.customerLabel.Location = new Point(320, 28);
      this.customerLabel.Name = "customerLabel";
      this.customerLabel.Size = new Size(48, 14);
      this.customerLabel.TabIndex = 3;
      this.customerLabel.Text = "客户名称";
      this.nickNameLabel.Location = new Point(320, 56);
      this.nickNameLabel.Name = "nickNameLabel";
      this.nickNameLabel.Size = new Size(24, 14);
      this.nickNameLabel.TabIndex = 7;
      this.nickNameLabel.Text = "昵称";
      this.nameLabel.Location = new Point(110, 28);
      this.nameLabel.Name = "nameLabel";
      this.nameLabel.Size = new Size(24, 14);
      this.nameLabel.TabIndex = 1;
      this.nameLabel.Text = "姓名";
      this.contactGroup.Controls.Add(mobileLabel);
      this.contactGroup.Controls.Add(postCodeLabel);
      this.contactGroup.Controls.Add(addressLabel);
      this.contactGroup.Controls.Add(faxLabel);
      this.contactGroup.Controls.Add(phoneLabel);
      this.contactGroup.Controls.Add(homePhoneLabel);
      this.contactGroup.Controls.Add(phoneEdit);
      this.contactGroup.Controls.Add(homePhoneEdit);
      this.contactGroup.Controls.Add(mobileEdit);
      this.contactGroup.Controls.Add(faxEdit);
      this.contactGroup.Controls.Add(postCodeEdit);
      this.contactGroup.Controls.Add(addressEdit);
      this.contactGroup.Location = new Point(14, 140);
      this.contactGroup.Name = "contactGroup";
      this.contactGroup.Size = new Size(611, 121);
      this.contactGroup.TabIndex = 1;
      this.contactGroup.Text = "联系方式";
      this.mobileLabel.Location = new Point(6, 67);
      this.mobileLabel.Name = "mobileLabel";
      this.mobileLabel.Size = new Size(24, 14);
      this.mobileLabel.TabIndex = 4;
      this.mobileLabel.Text = "手机";
      this.postCodeLabel.Location = new Point(320, 95);
      this.postCodeLabel.Name = "postCodeLabel";
      this.postCodeLabel.Size = new Size(24, 14);
      this.postCodeLabel.TabIndex = 10;
      this.postCodeLabel.Text = "邮编";
      this.addressLabel.Location = new Point(6, 95);
      this.addressLabel.Name = "addressLabel";
      this.addressLabel.Size = new Size(24, 14);
      this.addressLabel.TabIndex = 8;
      this.addressLabel.Text = "地址";
      this.faxLabel.Location = new Point(320, 67);
      this.faxLabel.Name = "faxLabel";
      this.faxLabel.Size = new Size(24, 14);
      this.faxLabel.TabIndex = 6;
      this.faxLabel.Text = "传真";
      this.phoneLabel.Location = new Point(320, 39);
      this.phoneLabel.Name = "phoneLabel";
      this.phoneLabel.Size = new Size(48, 14);
      this.phoneLabel.TabIndex = 2;
      this.phoneLabel.Text = "电话";
      this.homePhoneLabel.Location = new Point(6, 39);
      this.homePhoneLabel.Name = "homePhoneLabel";
      this.homePhoneLabel.Size = new Size(48, 14);
      this.homePhoneLabel.TabIndex = 0;
      this.homePhoneLabel.Text = "家庭电话";
      this.phoneEdit.Location = new Point(390, 36);
      this.phoneEdit.Name = "phoneEdit";
      this.phoneEdit.Size = new Size(216, 20);
      this.phoneEdit.TabIndex = 3;
      this.networkGroup.Controls.Add(homePageEdit);
      this.networkGroup.Controls.Add(emailEdit);
      this.networkGroup.Controls.Add(qqEdit);
      this.networkGroup.Controls.Add(homePageLabel);
      this.networkGroup.Controls.Add(qqLabel);
      this.networkGroup.Controls.Add(emailLabel);
      this.networkGroup.Location = new Point(14, 267);
      this.networkGroup.Name = "networkGroup";
      this.networkGroup.Size = new Size(611, 100);
      this.networkGroup.TabIndex = 2;
      this.networkGroup.Text = "网络信息";
      this.homePageEdit.Location = new Point(69, 67);
      this.homePageEdit.Name = "homePageEdit";
      this.homePageEdit.Properties.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton(ButtonPredefines.Redo)
      });
      this.homePageEdit.Size = new Size(537, 20);
      this.homePageEdit.TabIndex = 5;
      this.homePageEdit.ButtonClick += new ButtonPressedEventHandler(this.HomePageEdit_ButtonClick);
      this.homePageLabel.Location = new Point(6, 69);
      this.homePageLabel.Name = "homePageLabel";
      this.homePageLabel.Size = new Size(24, 14);
      this.homePageLabel.TabIndex = 4;
      this.homePageLabel.Text = "主页";
      this.qqLabel.Location = new Point(320, 41);
      this.qqLabel.Name = "qqLabel";
      this.qqLabel.Size = new Size(24, 14);
      this.qqLabel.TabIndex = 2;
      this.qqLabel.Text = "QQ/MSN";
      this.emailLabel.Location = new Point(6, 41);
      this.emailLabel.Name = "emailLabel";
      this.emailLabel.Size = new Size(24, 14);
      this.emailLabel.TabIndex = 0;
      this.emailLabel.Text = "E-mail";
      this.otherGroup.Controls.Add(memoEdit);
      this.otherGroup.Controls.Add(levelTrackBar);
      this.otherGroup.Controls.Add(dateEdit);
      this.otherGroup.Controls.Add(birthdayDateEdit);
      this.otherGroup.Controls.Add(memoLabel);
      this.otherGroup.Controls.Add(levelLabel);
      this.otherGroup.Controls.Add(dateLabel);
      this.otherGroup.Controls.Add(birthdayLabel);
      this.otherGroup.Location = new Point(14, 374);
      this.otherGroup.Name = "otherGroup";
      this.otherGroup.Size = new Size(611, 122);
      this.otherGroup.TabIndex = 3;
      this.otherGroup.Text = "其他信息";
      this.dateEdit.EditValue = null;
      this.dateEdit.Location = new Point(230, 31);
      this.dateEdit.Name = "dateEdit";
      this.dateEdit.Properties.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton(ButtonPredefines.Combo)
      });
      this.dateEdit.Properties.VistaTimeProperties.Buttons.AddRange(new EditorButton[1]
      {
        new EditorButton()
      });
      this.dateEdit.Size = new Size(83, 20);
      this.dateEdit.TabIndex = 3;
      this.memoLabel.Location = new Point(6, 61);
      this.memoLabel.Name = "memoLabel";
      this.memoLabel.Size = new Size(24, 14);
      this.memoLabel.TabIndex = 6;
      this.memoLabel.Text = "备注";
      this.levelLabel.Location = new Point(320, 34);
      this.levelLabel.Name = "levelLabel";
      this.levelLabel.Size = new Size(24, 14);
      this.levelLabel.TabIndex = 4;
      this.levelLabel.Text = "级别";
      this.dateLabel.Location = new Point(153, 34);
      this.dateLabel.Name = "dateLabel";
      this.dateLabel.Size = new Size(60, 14);
      this.dateLabel.TabIndex = 2;
      this.dateLabel.Text = "跟踪日期";
      this.birthdayLabel.Location = new Point(6, 34);
      this.birthdayLabel.Name = "birthdayLabel";
      this.birthdayLabel.Size = new Size(24, 14);
      this.birthdayLabel.TabIndex = 0;
      this.birthdayLabel.Text = "出生日";
      this.exportButton.Location = new Point(14, 502);
      this.exportButton.Name = "exportButton";
      this.exportButton.Size = new Size(118, 25);
      this.exportButton.TabIndex = 4;
      this.exportButton.Text = "预览(&P)";
      this.exportButton.Click += new EventHandler(this.ExportButton_Click);
      this.AutoScaleDimensions = new SizeF(7f, 14f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.CancelButton = cancelButton;
      this.ClientSize = new Size(639, 538);
      this.Controls.Add(otherGroup);
      this.Controls.Add(networkGroup);
      this.Controls.Add(contactGroup);
      this.Controls.Add(baseInfoGroup);
      this.Controls.Add(cancelButton);
      this.Controls.Add(exportButton);
      this.Controls.Add(saveButton);
      this.FormBorderStyle = FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "LinkmanInfoForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "联系人信息";
      this.Load += new EventHandler(this.LinkmanInfoForm_Load);
      ((ISupportInitialize) this.levelTrackBar.Properties).EndInit();
      ((ISupportInitialize) this.levelTrackBar).EndInit();
      ((ISupportInitialize) this.memoEdit.Properties).EndInit();
      ((ISupportInitialize) this.birthdayDateEdit.Properties.VistaTimeProperties).EndInit();
      ((ISupportInitialize) this.birthdayDateEdit.Properties).EndInit();
      ((ISupportInitialize) this.qqEdit.Properties).EndInit();
      ((ISupportInitialize) this.emailEdit.Properties).EndInit();
      ((ISupportInitialize) this.addressEdit.Properties).EndInit();
      ((ISupportInitialize) this.postCodeEdit.Properties).EndInit();
      ((ISupportInitialize) this.faxEdit.Properties).EndInit();
      ((ISupportInitialize) this.mobileEdit.Properties).EndInit();
      ((ISupportInitialize) this.homePhoneEdit.Properties).EndInit();
      ((ISupportInitialize) this.genderComboBox.Properties).EndInit();
      ((ISupportInitialize) this.jobEdit.Properties).EndInit();
      ((ISupportInitialize) this.nameEdit.Properties).EndInit();
      ((ISupportInitialize) this.photoPictureEdit.Properties).EndInit();
      ((ISupportInitialize) this.nickNameEdit.Properties).EndInit();
      ((ISupportInitialize) this.baseInfoGroup).EndInit();
      this.baseInfoGroup.ResumeLayout(false);
      this.baseInfoGroup.PerformLayout();
      ((ISupportInitialize) this.customerLookUpEdit.Properties).EndInit();
      ((ISupportInitialize) this.contactGroup).EndInit();
      this.contactGroup.ResumeLayout(false);
      this.contactGroup.PerformLayout();
      ((ISupportInitialize) this.phoneEdit.Properties).EndInit();
      ((ISupportInitialize) this.networkGroup).EndInit();
      this.networkGroup.ResumeLayout(false);
      this.networkGroup.PerformLayout();
      ((ISupportInitialize) this.homePageEdit.Properties).EndInit();
      ((ISupportInitialize) this.otherGroup).EndInit();
      this.otherGroup.ResumeLayout(false);
      this.otherGroup.PerformLayout();
      ((ISupportInitialize) this.dateEdit.Properties.VistaTimeProperties).EndInit();
      ((ISupportInitialize) this.dateEdit.Properties).EndInit();
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Each click writes every field, inserting when Id is 0 and updating otherwise. A photo is
    /// stored after the main record because the new row's Id is needed first.
    /// </summary>
    private void SaveButton_Click(object sender, EventArgs e)
    {
      // Every assignment below goes into this one record object, and nothing reaches the database
      // until Save runs.
      SqlRecord sqlRecord = new SqlRecord("Linkmans", this.Id);
      sqlRecord["Name"] = nameEdit.Text;
      // An empty lookup is saved as customer 0. CustomerButton_Click and the loader treat 0 as no
      // linked client.
      if (this.customerLookUpEdit.EditValue == null || this.customerLookUpEdit.EditValue.ToString() == "")
        sqlRecord["Customer"] = 0;
      else
        sqlRecord["Customer"] = this.customerLookUpEdit.EditValue;
      sqlRecord["Job"] = jobEdit.Text;
      sqlRecord["NickName"] = nickNameEdit.Text;
      // Gender stores the combo's EditValue, which is the same value LoadLinkman later passes back
      // to FillImageComboBoxList.
      sqlRecord["Gender"] = this.genderComboBox.EditValue;
      sqlRecord["Mobile"] = mobileEdit.Text;
      sqlRecord["HomePhone"] = homePhoneEdit.Text;
      sqlRecord["Phone"] = phoneEdit.Text;
      sqlRecord["Fax"] = faxEdit.Text;
      sqlRecord["Address"] = addressEdit.Text;
      // Post code is kept in the Department column. The loader reads it back from there, so the
      // two sides must stay paired.
      sqlRecord["Department"] = postCodeEdit.Text;
      sqlRecord["Email"] = emailEdit.Text;
      sqlRecord["QQ/MSN"] = qqEdit.Text;
      // The home page URL is kept in the Photo column. The picture itself goes to Photograph.
      // LoadLinkman uses the same mapping.
      sqlRecord["Photo"] = homePageEdit.Text;
      sqlRecord["Level"] = levelTrackBar.Value;
      // DateTime.MinValue means no date was picked. The string "NULL" is written in its place so
      // the column ends up empty. Load reads that empty value back the same way.
      if (this.birthdayDateEdit.DateTime != DateTime.MinValue)
        sqlRecord["Birthday"] = birthdayDateEdit.DateTime;
      else
        sqlRecord["Birthday"] = "NULL";
      if (this.dateEdit.DateTime != DateTime.MinValue)
        sqlRecord["Date"] = dateEdit.DateTime;
      else
        sqlRecord["Date"] = "NULL";
      sqlRecord["Mark"] = memoEdit.Text;
      sqlRecord.SetFullText = true;
      sqlRecord.Save();
      // The picture is re-encoded as PNG whatever its source format was. With no image, the
      // Photograph column is left untouched.
      if (this.photoPictureEdit.Image != null)
      {
        MemoryStream memoryStream = new MemoryStream();
        // The picture is encoded from a new Bitmap copy, leaving the editor's Image object as it
        // is. The copy and the stream are released once the bytes have been taken.
        Bitmap bitmap = new Bitmap(this.photoPictureEdit.Image);
        bitmap.Save(memoryStream, ImageFormat.Png);
        byte[] bytes = memoryStream.ToArray();
        memoryStream.Close();
        bitmap.Dispose();
        // For a new contact the Id is not known after Save, so the largest Id in Linkmans is taken
        // as the row just inserted.
        if (this.Id == 0)
          this.Id = (int) AppObjects.AccessDB.GetMaxValue("Linkmans", "Id");
        // The filter selects one row by key. For Id 42 it reads Id=42.
        AppObjects.AccessDB.UpdateBinaryFieldValue("Linkmans", "Photograph", bytes, "Id=" + Id);
      }
      // OK lets a caller that used ShowDialog tell a save from a cancel. Close then ends the
      // dialog.
      this.DialogResult = DialogResult.OK;
      this.Close();
    }

    /// <summary>
    /// Builds the card from the current editor contents, not the stored record, so unsaved edits
    /// are exported too.
    /// </summary>
    private void ExportButton_Click(object sender, EventArgs e)
    {
      using (SaveFileDialog saveFileDialog = new SaveFileDialog())
      {
        saveFileDialog.Filter = "VCF 文件|*.vcf";
        // Cancelling the file dialog returns before any card is built.
        if (saveFileDialog.ShowDialog() != DialogResult.OK)
          return;
        vCard card = new vCard();
        // The whole name text becomes the first of the five name parts, and the other four are
        // left empty.
        card.Name = new Norsalia.Utils.Mime.vCard.Name(this.nameEdit.Text, "", "", "", "");
        card.NickName = this.nickNameEdit.Text;
        card.Title = this.jobEdit.Text;
        // The organization is the visible customer name, not its Id.
        card.Organization = this.customerLookUpEdit.Properties.GetDisplayText(this.customerLookUpEdit.EditValue);
        // All four numbers are added even when their fields are blank.
        card.PhoneNumbers.Add(Norsalia.Utils.Mime.vCard.PhoneNumberType_enum.Voice, this.phoneEdit.Text);
        card.PhoneNumbers.Add(Norsalia.Utils.Mime.vCard.PhoneNumberType_enum.Home, this.homePhoneEdit.Text);
        card.PhoneNumbers.Add(Norsalia.Utils.Mime.vCard.PhoneNumberType_enum.Mobile, this.mobileEdit.Text);
        card.PhoneNumbers.Add(Norsalia.Utils.Mime.vCard.PhoneNumberType_enum.Fax, this.faxEdit.Text);
        // Only two slots of the Work address are filled, the street slot with the address text and
        // another with the post code. The rest stay empty.
        card.Addresses.Add(Norsalia.Utils.Mime.vCard.DeliveryAddressType_enum.Work, "", "", this.addressEdit.Text, "", "", this.postCodeEdit.Text, "");
        card.EmailAddresses.Add(Norsalia.Utils.Mime.vCard.EmailAddressType_enum.Preferred, this.emailEdit.Text);
        card.HomeURL = this.homePageEdit.Text;
        // An unset birthday goes out as DateTime.MinValue here. Export has no unset check like the
        // one used on save.
        card.BirthDate = this.birthdayDateEdit.DateTime;
        card.NoteText = this.memoEdit.Text;
        // The file is written only after every property has been set, to the path the user chose.
        card.ToFile(saveFileDialog.FileName);
      }
    }

    /// <summary>
    /// Shows the details of the customer selected in the lookup in a modal dialog.
    /// </summary>
    private void CustomerButton_Click(object sender, EventArgs e)
    {
      // A null EditValue returns before the cast, because null cannot be unboxed to int.
      if (this.customerLookUpEdit.EditValue == null)
        return;
      // A value of 0 means no linked client, so no dialog is shown.
      int customerId = (int) this.customerLookUpEdit.EditValue;
      if (customerId == 0)
        return;
      CustomerInfoForm customerInfoForm = new CustomerInfoForm();
      customerInfoForm.CustomerID = customerId;
      // ShowDialog blocks until the customer dialog closes. A form shown this way is not disposed
      // when it closes, so Dispose is called next.
      customerInfoForm.ShowDialog();
      customerInfoForm.Dispose();
    }
  }
}
