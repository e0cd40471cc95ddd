namespace ClientProgrammingSoftwave
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_ComPort = new System.Windows.Forms.Label();
            this.comboBox_ComPort = new System.Windows.Forms.ComboBox();
            this.button_Read = new System.Windows.Forms.Button();
            this.button_Write = new System.Windows.Forms.Button();
            this.dataGridView_DeviceInfo = new System.Windows.Forms.DataGridView();
            this.dataGridView_BaseConfig = new System.Windows.Forms.DataGridView();
            this.dataGridView_Channel = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_DeviceInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_BaseConfig)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Channel)).BeginInit();
            this.SuspendLayout();
            // 
            // label_ComPort
            // 
            this.label_ComPort.AutoSize = true;
            this.label_ComPort.Location = new System.Drawing.Point(12, 17);
            this.label_ComPort.Name = "label_ComPort";
            this.label_ComPort.Size = new System.Drawing.Size(65, 12);
            this.label_ComPort.TabIndex = 0;
            this.label_ComPort.Text = "通信端口：";
            // 
            // comboBox_ComPort
            // 
            this.comboBox_ComPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ComPort.Location = new System.Drawing.Point(83, 13);
            this.comboBox_ComPort.Name = "comboBox_ComPort";
            this.comboBox_ComPort.Size = new System.Drawing.Size(100, 20);
            this.comboBox_ComPort.TabIndex = 1;
            this.comboBox_ComPort.SelectedIndexChanged += new System.EventHandler(this.comboBox_ComPort_SelectedIndexChanged);
            // 
            // button_Read
            // 
            this.button_Read.Location = new System.Drawing.Point(205, 12);
            this.button_Read.Name = "button_Read";
            this.button_Read.Size = new System.Drawing.Size(75, 23);
            this.button_Read.TabIndex = 2;
            this.button_Read.Text = "读频";
            this.button_Read.UseVisualStyleBackColor = true;
            this.button_Read.Click += new System.EventHandler(this.button_Read_Click);
            // 
            // button_Write
            // 
            this.button_Write.Location = new System.Drawing.Point(295, 12);
            this.button_Write.Name = "button_Write";
            this.button_Write.Size = new System.Drawing.Size(75, 23);
            this.button_Write.TabIndex = 3;
            this.button_Write.Text = "写频";
            this.button_Write.UseVisualStyleBackColor = true;
            this.button_Write.Click += new System.EventHandler(this.button_Write_Click);
            // 
            // dataGridView_DeviceInfo
            // 
            this.dataGridView_DeviceInfo.AllowUserToAddRows = false;
            this.dataGridView_DeviceInfo.AllowUserToDeleteRows = false;
            this.dataGridView_DeviceInfo.Location = new System.Drawing.Point(12, 45);
            this.dataGridView_DeviceInfo.Name = "dataGridView_DeviceInfo";
            this.dataGridView_DeviceInfo.Size = new System.Drawing.Size(760, 60);
            this.dataGridView_DeviceInfo.TabIndex = 4;
            // 
            // dataGridView_BaseConfig
            // 
            this.dataGridView_BaseConfig.AllowUserToAddRows = false;
            this.dataGridView_BaseConfig.AllowUserToDeleteRows = false;
            this.dataGridView_BaseConfig.Location = new System.Drawing.Point(12, 115);
            this.dataGridView_BaseConfig.Name = "dataGridView_BaseConfig";
            this.dataGridView_BaseConfig.Size = new System.Drawing.Size(760, 60);
            this.dataGridView_BaseConfig.TabIndex = 5;
            // 
            // dataGridView_Channel
            // 
            this.dataGridView_Channel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_Channel.Location = new System.Drawing.Point(12, 185);
            this.dataGridView_Channel.Name = "dataGridView_Channel";
            this.dataGridView_Channel.Size = new System.Drawing.Size(760, 265);
            this.dataGridView_Channel.TabIndex = 6;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 462);
            this.Controls.Add(this.dataGridView_Channel);
            this.Controls.Add(this.dataGridView_BaseConfig);
            this.Controls.Add(this.dataGridView_DeviceInfo);
            this.Controls.Add(this.button_Write);
            this.Controls.Add(this.button_Read);
            this.Controls.Add(this.comboBox_ComPort);
            this.Controls.Add(this.label_ComPort);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "对讲机编程软件";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_DeviceInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_BaseConfig)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Channel)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_ComPort;
        private System.Windows.Forms.ComboBox comboBox_ComPort;
        private System.Windows.Forms.Button button_Read;
        private System.Windows.Forms.Button button_Write;
        private System.Windows.Forms.DataGridView dataGridView_DeviceInfo;
        private System.Windows.Forms.DataGridView dataGridView_BaseConfig;
        private System.Windows.Forms.DataGridView dataGridView_Channel;
    }
}
