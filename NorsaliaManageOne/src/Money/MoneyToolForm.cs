/*
 * A fixed dialog with three independent tools: converting an amount between two currencies through
 * the ManageOneService web service, spelling an amount out in Chinese or English words, and
 * evaluating an arithmetic expression. InitializeComponent builds the controls and wires every
 * handler. The Load handler then fills both currency lookups from the T_Card_System_Money table
 * and evaluates the default expression. Each tool reads only its own group's controls and writes
 * only its own result box, so the tools share no state.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Norsalia.ManageOne.Money
{
    /// <summary>
    /// 汇率计算器
    /// </summary>
    public class MoneyToolForm : DevExpress.XtraEditors.XtraForm
    {
        private DevExpress.XtraEditors.ButtonEdit txtRMB;
        private DevExpress.XtraEditors.ButtonEdit txtDollar;
        /// <summary>
        /// Despite its name, this is a calculator editor that holds the amount to convert (1 at
        /// start); txtRMB_ButtonClick reads its Value.
        /// </summary>
        private DevExpress.XtraEditors.CalcEdit BtnConvert;
        /// <summary>
        /// Amount to spell out, starting at 1; txtDollar_ButtonClick reads it and writes the words
        /// into txtDollar.
        /// </summary>
        private DevExpress.XtraEditors.CalcEdit calcAmount;
        private DevExpress.XtraEditors.GroupControl grpCurrency;
        private DevExpress.XtraEditors.GroupControl grpAmount;
        private DevExpress.XtraEditors.GroupControl grpCalculator;
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.LabelControl lblTo;
        private DevExpress.XtraEditors.LookUpEdit lkpMoney1;
        private DevExpress.XtraEditors.LookUpEdit lkpMoney2;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.TextEdit txtResult;
        private DevExpress.XtraEditors.TextEdit txtExpression;

        public MoneyToolForm()
        {
            // Must run before the form is shown, since it creates every control and attaches the
            // Load, Click, KeyDown and ButtonClick handlers.
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each control's BeginInit and SuspendLayout calls are paired with EndInit and
        /// ResumeLayout at the end, so properties are applied as one batch.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTo = new DevExpress.XtraEditors.LabelControl();
            this.BtnConvert = new DevExpress.XtraEditors.CalcEdit();
            this.lkpMoney1 = new DevExpress.XtraEditors.LookUpEdit();
            this.lkpMoney2 = new DevExpress.XtraEditors.LookUpEdit();
            this.grpCurrency = new DevExpress.XtraEditors.GroupControl();
            this.txtRMB = new DevExpress.XtraEditors.ButtonEdit();
            this.grpAmount = new DevExpress.XtraEditors.GroupControl();
            this.txtDollar = new DevExpress.XtraEditors.ButtonEdit();
            this.calcAmount = new DevExpress.XtraEditors.CalcEdit();
            this.grpCalculator = new DevExpress.XtraEditors.GroupControl();
            this.txtResult = new DevExpress.XtraEditors.TextEdit();
            this.txtExpression = new DevExpress.XtraEditors.TextEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.BtnConvert.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpMoney1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpMoney2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCurrency)).BeginInit();
            this.grpCurrency.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRMB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAmount)).BeginInit();
            this.grpAmount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDollar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcAmount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCalculator)).BeginInit();
            this.grpCalculator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtResult.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExpression.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTo
            // 
            this.lblTo.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTo.Appearance.Options.UseFont = true;
            this.lblTo.Location = new System.Drawing.Point(176, 34);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(11, 16);
            this.lblTo.TabIndex = 1;
            this.lblTo.Text = "→";
            // 
            // BtnConvert
            // 
            this.BtnConvert.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.BtnConvert.Location = new System.Drawing.Point(5, 33);
            this.BtnConvert.Name = "BtnConvert";
            this.BtnConvert.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.BtnConvert.Size = new System.Drawing.Size(73, 20);
            this.BtnConvert.TabIndex = 0;
            // 
            // lkpMoney1
            // 
            this.lkpMoney1.Location = new System.Drawing.Point(84, 33);
            this.lkpMoney1.Name = "lkpMoney1";
            this.lkpMoney1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpMoney1.Properties.DropDownRows = 12;
            this.lkpMoney1.Properties.NullText = "";
            this.lkpMoney1.Properties.PopupWidth = 340;
            this.lkpMoney1.Size = new System.Drawing.Size(86, 20);
            this.lkpMoney1.TabIndex = 1;
            // 
            // lkpMoney2
            // 
            this.lkpMoney2.Location = new System.Drawing.Point(193, 33);
            this.lkpMoney2.Name = "lkpMoney2";
            this.lkpMoney2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lkpMoney2.Properties.DropDownRows = 12;
            this.lkpMoney2.Properties.NullText = "";
            this.lkpMoney2.Properties.PopupWidth = 340;
            this.lkpMoney2.Size = new System.Drawing.Size(86, 20);
            this.lkpMoney2.TabIndex = 2;
            // 
            // grpCurrency
            // 
            this.grpCurrency.Controls.Add(this.txtRMB);
            this.grpCurrency.Controls.Add(this.BtnConvert);
            this.grpCurrency.Controls.Add(this.lblTo);
            this.grpCurrency.Controls.Add(this.lkpMoney2);
            this.grpCurrency.Controls.Add(this.lkpMoney1);
            this.grpCurrency.Location = new System.Drawing.Point(12, 12);
            this.grpCurrency.Name = "grpCurrency";
            this.grpCurrency.Size = new System.Drawing.Size(396, 70);
            this.grpCurrency.TabIndex = 0;
            this.grpCurrency.Text = "汇率换算";
            // 
            // txtRMB
            // 
            this.txtRMB.Location = new System.Drawing.Point(285, 33);
            this.txtRMB.Name = "txtRMB";
            this.txtRMB.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "换算", -1, true, true, false, DevExpress.Utils.HorzAlignment.Center, null)});
            this.txtRMB.Properties.ReadOnly = true;
            this.txtRMB.Size = new System.Drawing.Size(106, 20);
            this.txtRMB.TabIndex = 3;
            this.txtRMB.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtRMB_ButtonClick);
            // 
            // grpAmount
            // 
            this.grpAmount.Controls.Add(this.txtDollar);
            this.grpAmount.Controls.Add(this.calcAmount);
            this.grpAmount.Location = new System.Drawing.Point(12, 88);
            this.grpAmount.Name = "grpAmount";
            this.grpAmount.Size = new System.Drawing.Size(396, 70);
            this.grpAmount.TabIndex = 1;
            this.grpAmount.Text = "金额大写";
            // 
            // txtDollar
            // 
            this.txtDollar.Location = new System.Drawing.Point(87, 33);
            this.txtDollar.Name = "txtDollar";
            this.txtDollar.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "中文", -1, true, true, false, DevExpress.Utils.HorzAlignment.Center, null),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph, "英文", -1, true, true, false, DevExpress.Utils.HorzAlignment.Center, null)});
            this.txtDollar.Size = new System.Drawing.Size(304, 20);
            this.txtDollar.TabIndex = 1;
            this.txtDollar.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtDollar_ButtonClick);
            // 
            // calcAmount
            // 
            this.calcAmount.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.calcAmount.Location = new System.Drawing.Point(8, 33);
            this.calcAmount.Name = "calcAmount";
            this.calcAmount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calcAmount.Size = new System.Drawing.Size(70, 20);
            this.calcAmount.TabIndex = 0;
            // 
            // grpCalculator
            // 
            this.grpCalculator.Controls.Add(this.txtResult);
            this.grpCalculator.Controls.Add(this.txtExpression);
            this.grpCalculator.Controls.Add(this.simpleButton1);
            this.grpCalculator.Location = new System.Drawing.Point(12, 164);
            this.grpCalculator.Name = "grpCalculator";
            this.grpCalculator.Size = new System.Drawing.Size(396, 67);
            this.grpCalculator.TabIndex = 3;
            this.grpCalculator.Text = "计算器";
            // 
            // txtResult
            // 
            this.txtResult.Location = new System.Drawing.Point(251, 33);
            this.txtResult.Name = "txtResult";
            this.txtResult.Properties.ReadOnly = true;
            this.txtResult.Size = new System.Drawing.Size(136, 20);
            this.txtResult.TabIndex = 2;
            // 
            // txtExpression
            // 
            this.txtExpression.EditValue = "1+1";
            this.txtExpression.Location = new System.Drawing.Point(8, 33);
            this.txtExpression.Name = "txtExpression";
            this.txtExpression.Size = new System.Drawing.Size(195, 20);
            this.txtExpression.TabIndex = 0;
            this.txtExpression.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtExpression_KeyDown);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(209, 30);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(36, 24);
            this.simpleButton1.TabIndex = 1;
            this.simpleButton1.Text = "=";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // MoneyToolForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(418, 243);
            this.Controls.Add(this.grpCalculator);
            this.Controls.Add(this.grpAmount);
            this.Controls.Add(this.grpCurrency);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MoneyToolForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "汇率计算器";
            this.Load += new System.EventHandler(this.MoneyToolForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.BtnConvert.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpMoney1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkpMoney2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCurrency)).EndInit();
            this.grpCurrency.ResumeLayout(false);
            this.grpCurrency.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtRMB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAmount)).EndInit();
            this.grpAmount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtDollar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcAmount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCalculator)).EndInit();
            this.grpCalculator.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtResult.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExpression.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs the database query each time the form loads.
        /// </summary>
        void MoneyToolForm_Load(object sender, EventArgs e)
        {
            // Both lookups share one DataTable, so they always list the same currencies.
            System.Data.DataTable tblMoney = AppObjects.AccessDB.GetDataTable("SELECT * FROM T_Card_System_Money", "T_Card_System_Money");
            lkpMoney1.Properties.DataSource = tblMoney;
            lkpMoney2.Properties.DataSource = tblMoney;
            lkpMoney1.Properties.ValueMember = "ID";
            lkpMoney1.Properties.DisplayMember = "CurrencyName";

            lkpMoney2.Properties.ValueMember = "ID";
            lkpMoney2.Properties.DisplayMember = "CurrencyName";
            // Selecting index 12 assumes the currency table has at least 13 rows; if it has fewer,
            // no currency is chosen on that side.
            lkpMoney1.ItemIndex = 12;
            lkpMoney2.ItemIndex = 0;

            // Fills the read-only result box with the value of the default "1+1" expression, so it
            // is not empty when the form opens.
            txtResult.Text = (Norsalia.Utils.MathHelper.Eval(txtExpression.Text)).ToString();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Replaces the previous result with each evaluation.
            txtResult.Text = Norsalia.Utils.MathHelper.Eval(txtExpression.Text).ToString();
        }

        private void txtExpression_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The Return key evaluates the expression exactly as the "=" button does.
                simpleButton1.PerformClick();
            }
        }

        private void txtDollar_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The decimal amount is converted to double because FormatCurrency is called with a
            // double.
            double dblResult = 0;
            // Button index 1 is the "英文" button and index 0 is "中文". The style code passed to
            // FormatCurrency follows the button index.
            if (e.Button.Index == 1)
            {
                dblResult = Convert.ToDouble(calcAmount.Value);
                txtDollar.Text = Norsalia.Utils.LocalStringHelper.FormatCurrency(dblResult, 1);
            }
            else if (e.Button.Index == 0)
            {
                dblResult = Convert.ToDouble(calcAmount.Value);
                txtDollar.Text = Norsalia.Utils.LocalStringHelper.FormatCurrency(dblResult, 0);
            }
        }

        /// <summary>
        /// Converts the amount in BtnConvert from the lkpMoney1 currency to the lkpMoney2 currency.
        /// Zero and same-currency cases are answered locally, with no service call.
        /// </summary>
        private void txtRMB_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // txtRMB has just one button, the "换算" glyph at index 0; any other index is ignored.
            if (e.Button.Index != 0)
            {
                return;
            }

            // ItemIndex -1 means a side has no currency chosen. In that case nothing is converted
            // and the previous result stays.
            if (lkpMoney1.ItemIndex == -1 || lkpMoney2.ItemIndex == -1)
            {
                return;
            }

            // A zero amount is answered as "0" without a service call.
            if (BtnConvert.Value == 0)
            {
                txtRMB.Text = "0";
                return;
            }

            // Equal indexes mean the same row of the shared table, so the amount is shown
            // unchanged; for example, 100 gives "100".
            if (lkpMoney1.ItemIndex == lkpMoney2.ItemIndex)
            {
                txtRMB.Text = BtnConvert.Value.ToString();
                return;
            }
            // decimal.ToString uses the current culture, so the decimal separator sent to the
            // service follows the machine's settings.
            decimal decDollar = BtnConvert.Value;
            try
            {
                // The using block disposes the service proxy after the single call.
                using (Norsalia.ManageOne.ManageOneService.ManageOneService wspro = new Norsalia.ManageOne.ManageOneService.ManageOneService())
                {
                    // The service takes a single string: the amount, the source ID, the literal "RMB",
                    // then the target ID, with nothing between them. For example, 100 from ID 5 to ID
                    // 1 is sent as "1005RMB1".
                    string strResult = wspro.GetCurrency(decDollar.ToString() +
                        lkpMoney1.EditValue.ToString().Trim() +
                        "RMB" +
                        lkpMoney2.EditValue.ToString().Trim()
                        );
                    // The service's reply is shown exactly as returned, with no parsing.
                    txtRMB.Text = strResult;
                }
            }
            catch
            {
                // Any exception from creating or calling the service clears the result box.
                txtRMB.Text = "";
            }
        }
    }
}
