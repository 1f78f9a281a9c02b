namespace Robozzle
{
    partial class Robozzle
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
            this.components = new System.ComponentModel.Container();
            this.serialPort = new System.IO.Ports.SerialPort(this.components);
            this.lstMap = new System.Windows.Forms.ListView();
            this.lbLog = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // serialPort
            // 
            this.serialPort.DtrEnable = true;
            this.serialPort.RtsEnable = true;
            this.serialPort.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort_DataReceived);
            // 
            // lstMap
            // 
            this.lstMap.AutoArrange = false;
            this.lstMap.BackColor = System.Drawing.Color.Black;
            this.lstMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstMap.Location = new System.Drawing.Point(0, 0);
            this.lstMap.Name = "lstMap";
            this.lstMap.Scrollable = false;
            this.lstMap.Size = new System.Drawing.Size(484, 764);
            this.lstMap.TabIndex = 0;
            this.lstMap.UseCompatibleStateImageBehavior = false;
            this.lstMap.View = System.Windows.Forms.View.Details;
            // 
            // lbLog
            // 
            this.lbLog.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lbLog.AutoSize = true;
            this.lbLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbLog.Location = new System.Drawing.Point(12, 748);
            this.lbLog.Name = "lbLog";
            this.lbLog.Size = new System.Drawing.Size(78, 16);
            this.lbLog.TabIndex = 1;
            this.lbLog.Text = "Serial Data:";
            // 
            // Robozzle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 764);
            this.Controls.Add(this.lbLog);
            this.Controls.Add(this.lstMap);
            this.Name = "Robozzle";
            this.Text = "Robozzle";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
