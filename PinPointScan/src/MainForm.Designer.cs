namespace PinPointScan
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbDestinations = new System.Windows.Forms.Label();
            this.LB_Destinations = new System.Windows.Forms.ListBox();
            this.BTN_AddNew = new System.Windows.Forms.Button();
            this.BTN_Edit = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbDestinations
            // 
            this.lbDestinations.AutoSize = true;
            this.lbDestinations.Location = new System.Drawing.Point(12, 9);
            this.lbDestinations.Name = "lbDestinations";
            this.lbDestinations.Size = new System.Drawing.Size(65, 13);
            this.lbDestinations.TabIndex = 0;
            this.lbDestinations.Text = "Destinations";
            // 
            // LB_Destinations
            // 
            this.LB_Destinations.FormattingEnabled = true;
            this.LB_Destinations.Location = new System.Drawing.Point(12, 28);
            this.LB_Destinations.Name = "LB_Destinations";
            this.LB_Destinations.Size = new System.Drawing.Size(260, 199);
            this.LB_Destinations.Sorted = true;
            this.LB_Destinations.TabIndex = 1;
            this.LB_Destinations.DoubleClick += new System.EventHandler(this.BTN_Edit_Click);
            // 
            // BTN_AddNew
            // 
            this.BTN_AddNew.Location = new System.Drawing.Point(116, 236);
            this.BTN_AddNew.Name = "BTN_AddNew";
            this.BTN_AddNew.Size = new System.Drawing.Size(75, 23);
            this.BTN_AddNew.TabIndex = 2;
            this.BTN_AddNew.Text = "Add New";
            this.BTN_AddNew.UseVisualStyleBackColor = true;
            this.BTN_AddNew.Click += new System.EventHandler(this.BTN_AddNew_Click);
            // 
            // BTN_Edit
            // 
            this.BTN_Edit.Location = new System.Drawing.Point(197, 236);
            this.BTN_Edit.Name = "BTN_Edit";
            this.BTN_Edit.Size = new System.Drawing.Size(75, 23);
            this.BTN_Edit.TabIndex = 3;
            this.BTN_Edit.Text = "Edit";
            this.BTN_Edit.UseVisualStyleBackColor = true;
            this.BTN_Edit.Click += new System.EventHandler(this.BTN_Edit_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 271);
            this.Controls.Add(this.BTN_Edit);
            this.Controls.Add(this.BTN_AddNew);
            this.Controls.Add(this.LB_Destinations);
            this.Controls.Add(this.lbDestinations);
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Text = "PinPointScan";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lbDestinations;
        private System.Windows.Forms.ListBox LB_Destinations;
        private System.Windows.Forms.Button BTN_AddNew;
        private System.Windows.Forms.Button BTN_Edit;
    }
}
