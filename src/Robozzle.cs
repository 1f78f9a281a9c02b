/*
 * Shows an 80-row by 25-column grid of colored cells and paints it from commands read off a serial
 * port. The constructor opens the port named by the PortName app setting and builds an all-black
 * grid. Each serial read is handled on the UI thread, where bytes are collected into mBuffer in
 * groups of three, or four when the third byte is 'Z'. A full group goes to addBox, which uses the
 * first two bytes as row and cell index, and createBox turns the type byte into a colored cell.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;

namespace Robozzle
{
    public partial class Robozzle : Form
    {
        public Robozzle()
        {
            InitializeComponent();
            // Bounds each blocking ReadByte to 500 ms, including the extra byte read for 'Z'.
            this.serialPort.ReadTimeout = 500;
            string errormsg = "";
            try
            {
                this.serialPort.PortName = System.Configuration.ConfigurationManager.AppSettings["PortName"];
                this.serialPort.Open();
            }
            catch (System.Exception ex)
            {
                errormsg = ex.Message;
            }
            if (!this.serialPort.IsOpen)
            {
                // Construction still goes on, so the grid is built and shown even with no port.
                MessageBox.Show("Could not open Serial Port! " + errormsg, "Serial Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this.lbLog.Text = "NOT CONNECTED";
            }
            else if (Type.GetType("Mono.Runtime") != null)
            {
                // Mono's SerialPort never raises DataReceived: poll it on the UI thread instead.
                Timer timer = new Timer(this.components);
                // A Windows Forms timer ticks on the UI thread, so the handler reads directly
                // without marshalling; adding it to components disposes it with the form.
                timer.Interval = 100;
                timer.Tick += (sender, e) => this.serialPort_DataReceived(this.serialPort, null);
                timer.Start();
            }
           

            ColumnHeader[] columnHeaders = new ColumnHeader[25];
            // Integer division: at the designed width of 484 each column is 19 pixels.
            int columnWidth = this.lstMap.Width / 25;
            for (int i = 0; i < 25; i++)
            {
                columnHeaders[i] = new ColumnHeader();
                columnHeaders[i].Width = columnWidth;
                columnHeaders[i].Text = " ";
            }
            this.lstMap.Columns.AddRange(columnHeaders);
            
            for (int i = 0; i < 80; i++)
            {
                ListViewItem item1 = new ListViewItem();
                // Without this, subitems would take the item's black style and the per-cell
                // BackColor set later would not show.
                item1.UseItemStyleForSubItems = false;
                // The item's own text counts as SubItems[0], so a cell index of 0 in a command
                // addresses this cell.
                item1.Text = " ";
                item1.BackColor = System.Drawing.Color.Black;
                for (int j = 0; j < 25; j++)
                {
                    ListViewItem.ListViewSubItem sub1 = new ListViewItem.ListViewSubItem();
                    sub1.Text = " "; 
                    sub1.BackColor = System.Drawing.Color.Black;
                    item1.SubItems.Add(sub1);  
                }                
                this.lstMap.Items.Add(item1);
            }

            this.mBuffer = new int[4];
            this.mNoRecv = 0;
            this.lstMap.Refresh();
        }
      
        private SerialPort serialPort;
        private ListView lstMap;

        private Label lbLog;
        private int [] mBuffer;
        private int mNoRecv;

        private void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // The serial event comes on a worker thread; it is re-queued on the UI thread
                // because it touches the controls and the shared mBuffer/mNoRecv state.
                this.BeginInvoke(new SerialDataReceivedEventHandler(this.serialPort_DataReceived), sender, e);
                return;
            }
            try
            {
                while (this.serialPort.BytesToRead > 0)
                {
                    this.mBuffer[this.mNoRecv] = this.serialPort.ReadByte();
                    this.mNoRecv++;
                    this.lbLog.Text ="RECEIVED: "+ this.mBuffer[this.mNoRecv - 1];

                    if (this.mNoRecv >= 3)
                    {
                        // A 'Z' type carries a second type byte, which is read here at once rather
                        // than waited for through another event.
                        if (this.mNoRecv == 3 && this.mBuffer[this.mNoRecv - 1] == 'Z')
                        {
                            this.mBuffer[this.mNoRecv] = this.serialPort.ReadByte();
                            this.mNoRecv++;
                        }
                        // Resetting before addBox starts the next command at index 0.
                        this.mNoRecv = 0;
                        addBox();
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

        private void addBox()
        {
            ListViewItem.ListViewSubItem sub1 = createBox((char)this.mBuffer[2]);
            // Example: bytes 2, 5, 'r' make the sixth cell of the third row a blank red box.
            ListViewItem item1 = this.lstMap.Items[this.mBuffer[0]];
            if (item1 != null)
            {
                item1.SubItems[this.mBuffer[1]] = sub1;
            }
        }
        
        private ListViewItem.ListViewSubItem createBox(char type)
        {
            ListViewItem.ListViewSubItem sub1 = new ListViewItem.ListViewSubItem();
            // An uppercase type marks the cell with "*"; 'B' gives "*" on blue.
            sub1.Text = Char.IsUpper(type)?"*":" ";

            while(true)
            {
                switch (char.ToLower(type))
                {
                    case 'a': sub1.BackColor = System.Drawing.Color.Gray; return sub1;
                    case 'b': sub1.BackColor = System.Drawing.Color.Blue; return sub1;
                    case 'g': sub1.BackColor = System.Drawing.Color.Green; return sub1;
                    case 'x': sub1.BackColor = System.Drawing.Color.Black; return sub1;
                    case 'r': sub1.BackColor = System.Drawing.Color.Red; return sub1;
                    case 'y': sub1.BackColor = System.Drawing.Color.Yellow; return sub1;
                    // 'z' keeps "Z" as the text and loops again using the fourth byte as the
                    // color, so 'Z' then 'g' gives "Z" on green.
                    case 'z': sub1.Text = "Z"; type = (char) this.mBuffer[3]; break;
                    default: sub1.BackColor = System.Drawing.Color.Black; return sub1;
                }  
            }
        }

        private void test()
        {
            string colorMap = "xgxxBxxBxRBRRGRRRR";
            int lenght = 6;
            int w = 3;
            int max = lenght * w;
            for (int i = 0; i < max; i++)
            {
                // Lays the 18 map letters out as 6 rows of 3; i = 7 gives row 2, cell 1, letter
                // 'B'.
                this.mBuffer[0] = i / w;
                this.mBuffer[1] = i % w;
                this.mBuffer[2] = colorMap[i];
                addBox();
            }
            this.mBuffer[0] = 0;
            this.mBuffer[1] = 1;
            this.mBuffer[2] = 'Z';
            this.mBuffer[3] = 'g';
            addBox();
        }
    }
}
