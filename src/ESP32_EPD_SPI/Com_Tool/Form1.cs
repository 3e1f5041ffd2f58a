/*
 * Turns a loaded picture into the byte layouts an e-paper controller takes, and either writes them
 * out as C arrays or streams them over a serial port. Opening a file records width_pic and
 * height_pic, picks model codes from the resolution and scans for red. The connect button builds
 * and opens sp, whose DataReceived handler is the only path into Picture_data_send. Display sends
 * a 22-byte header from Shake_hands_data, and the device's checked 10-byte reply starts the
 * chunked upload on the UI thread. Every Get* packer reads pixels from pictureBox1.Image, and the
 * red packers raise PictureDataRed_Flag, which the code reading it resets afterwards.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace serial_tool
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Set when a file is opened and passed to every packer. The packers read pixels from
        /// pictureBox1.Image, so the rotations, flips and conversions shown on screen are what gets
        /// packed. A non-null value also lets a successful connect enable the Display button.
        /// </summary>
        string imageName; //创建图片路径+名
        /// <summary>
        /// Size of the opened image. On open, height_pic is raised from 122 or 128 to 128, so byte
        /// counts such as width_pic * height_pic / 8 match the padded layouts the packers build
        /// (250 x 122 gives 4000 bytes).
        /// </summary>
        int width_pic;//图片宽
        int height_pic;//图片高

        /// <summary>
        /// Model codes chosen from the resolution table in button_Pic_Open_Click; Shake_hands_data
        /// copies one of them into header byte 6. A new image only overwrites the code its
        /// resolution sets, so a code from an earlier image can remain.
        /// </summary>
        int display_model_UC;
        int display_model_SSD;


        /// <summary>
        /// Holds the last port other than COM1 that opened during detection.
        /// </summary>
        string Serial_port_name;   /*串口端口号*/
        /// <summary>
        /// Filled from the handshake reply: 0xd1 when byte 3 is 0x80, otherwise 0xa1.
        /// Picture_data_send streams only when this agrees with the UC or SSD radio choice.
        /// </summary>
        int IC_model;

        /// <summary>
        /// Frame sizes: a reply is 10 bytes, the header sent by Shake_hands_data is 22 bytes, and
        /// the trailer written after each 4096-byte chunk is 2 bytes (0x0d 0x0a, set in
        /// Picture_data_send).
        /// </summary>
        private static byte USART_RX_LEN = 10;     /*通信接收数据长度*/
        private static byte USART_TX_LEN = 22;     /*通信发送数据长度*/
        private static byte USART_TX_STATE_LEN = 10; /*通信发送状态长度*/
        private static byte USART_CRC_LEN = 2;    //通信CRC校验长度

        /*控件*/
        SerialPort sp = null;
        /// <summary>
        /// isOpen tracks whether sp is connected, and isSetProperty whether sp has been built. Both
        /// are cleared on disconnect and on a failed open, so the next connect builds a fresh
        /// SerialPort.
        /// </summary>
        bool isOpen = false;
        bool isSetProperty = false;
        /// <summary>
        /// True when the last scan found no port apart from COM1; a connect click then rescans
        /// instead of opening.
        /// </summary>
        bool COMPort_No = false;
        /// <summary>
        /// Exactly one of UC_set and SSD_set is 1. They select the packer family for saving, and
        /// they must agree with the device reply before Picture_data_send streams anything. Set
        /// from the saved setting on load and from radio_Click.
        /// </summary>
        int UC_set = 1;
        int SSD_set = 0;
        /// <summary>
        /// Colour depth flags, rebuilt from the three gray check boxes each time a C file is saved;
        /// 2-level is used when no box is ticked.
        /// </summary>
        int Gray2_set = 1;
        int Gray4_set = 0;
        int Gray16_set = 0;       //16灰度图像存储设置标志位
        int Gray256_set = 0;      //256灰度图像存储设置标志位
        /// <summary>
        /// Raised by every red packer when a pixel has R above 100 with G and B at or below 100. No
        /// packer clears it, so each reader resets it after use, or the next image would inherit
        /// it.
        /// </summary>
        bool PictureDataRed_Flag = false;
        /// <summary>
        /// Receive, header, trailer and status buffers sized by the lengths above. data_Tx is
        /// zeroed after every send, so header bytes that are not written go out as 0.
        /// </summary>
        byte[] data_Rx = new byte[USART_RX_LEN];
        byte[] data_Tx = new byte[USART_TX_LEN];
        byte[] data_CRC = new byte[USART_CRC_LEN];
        byte[] data_Tx_State = new byte[USART_TX_STATE_LEN];
        /// <summary>
        /// Intermediate flags, each set and consumed within the same pass of sp_DataReceived or
        /// SerialDataAnalysis.
        /// </summary>
        bool USART_RX_DATA_OK = false;
        bool Data_Connect_OK = false;
        private string radio_text;         /*UC,SSD,选择*/

        Bitmap bmp = null;
        byte[] sudu = new byte[2];
        byte[] dianya = new byte[2];
        byte[] juli = new byte[2];
        string a = string.Empty;
        string b = string.Empty;
        string c = string.Empty;
        Bitmap bitmap0;     //对图片进行操作之前，先存在这张图片里面 它不会动
        /// <summary>
        /// The Image loaded from the file. The rotate and flip buttons change this object in place
        /// and put it back into pictureBox1, and button_reverse_Click replaces it with the inverted
        /// bitmap.
        /// </summary>
        Image image;
        /// <summary>
        /// Set to 1 in Picture_data_send once a matching packer pair has produced data, and cleared
        /// before streaming starts.
        /// </summary>
        int TXD_EN = 0;
        /// <summary>
        /// One formatted hex string per byte for Txt_save; its million entries bound the byte count
        /// that method can format.
        /// </summary>
        string[] save = new string[1000000];        //保存数组，值等于strings
        /// <summary>
        /// Click counters for rotate, horizontal mirror and vertical mirror; only their parity is
        /// used.
        /// </summary>
        int btn_num = 0;        //按键计数
        int btn_num1 = 0;       //按键计数
        int btn_num2 = 0;       //按键计数

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fixes the window size, disables actions that need an image or a connection, restores the
        /// UC or SSD choice saved by radio_Click, and scans the serial ports. A saved value other
        /// than "1" or "2" keeps the designer defaults, where the UC radio is checked and UC_set is
        /// 1.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {

            // Equal minimum and maximum sizes pin the form to its designed size.
            this.MaximumSize = this.Size;
            this.MinimumSize = this.Size;
            this.MaximizeBox = false;//最大化按钮失效
            this.StartPosition = FormStartPosition.CenterScreen;
            // Connect stays disabled until an image is opened. Display stays disabled until a
            // connection is made with an image loaded.
            btnOpenCom.Enabled = false;
            Button_send.Enabled = false;
            button_SavePicture.BackColor = Color.White;

            button_180.Enabled = false;
            button_mirror.Enabled = false;
            button_mirror2.Enabled = false;
            button_reverse.Enabled = false;
            button_256Gray.Enabled = false;
            button_256to16Gray.Enabled = false;
            button_256toBW.Enabled = false;

  
            // The setting is a string written by radio_Click: "1" for UC, "2" for SSD.
            if (MyApp.Default.Setting_IC_mode == "1")
            {
                radioButton1.Checked = true;
                radioButton2.Checked = false;
                UC_set = 1;
                SSD_set = 0;
                label1.Text = "Now is UC";
            }
            else if (MyApp.Default.Setting_IC_mode == "2")
            {
                radioButton1.Checked = false;
                radioButton2.Checked = true;
                UC_set = 0;
                SSD_set = 1;
                label1.Text = "Now is SSD";
            }


            // Serial_port_detection clears the list first, so these thirty entries are replaced
            // straight away by the ports that actually open.
            for (int i = 0; i < 30; i++)       /*串口端口号*/
            {
                cbx_COMPort.Items.Add("COM" + (i + 1).ToString());
            }

            Serial_port_detection();
        }

        /// <summary>
        /// Rebuilds the port list by trying to open COM1 to COM30 in turn; a port counts when both
        /// Open and Close succeed. Each found port other than COM1 goes into the combo box and onto
        /// its own line of textBox_massage, and SetPortProperty later reads those lines. With COM3
        /// and COM5 free, the list and the log hold COM3 then COM5, Serial_port_name ends as COM5,
        /// and COMPort_No is false.
        /// </summary>
        private void Serial_port_detection()
        {
            bool Serial_port_detection_value = false;
            cbx_COMPort.Items.Clear();
            for (int i = 0; i < 30; i++)       //有哪些可用的COM口
            {
                try
                {
                    // A port that is missing or held by another program throws here, and the catch
                    // moves on to the next number.
                    SerialPort sp = new SerialPort("COM" + (i + 1).ToString());
                    sp.Open();
                    sp.Close();
                    // COM1 is left out of both the list and the log, even when it opens.
                    if (("COM" + (i + 1).ToString()) != "COM1")
                    {
                        cbx_COMPort.Items.Add("COM" + (i + 1).ToString());
                        Serial_port_detection_value = true;
                    }
                    if (("COM" + (i + 1).ToString()) != "COM1")
                    {
                        textBox_massage.AppendText("COM" + (i + 1).ToString());
                        textBox_massage.AppendText("\r\n");
                        Serial_port_detection_value = true;
                        Serial_port_name = "COM" + (i + 1).ToString();
                    }
                    else
                    {
                        textBox_massage.AppendText("");
                    }
                }
                catch (Exception) { continue; }
            }
            // If nothing beyond COM1 was found, COMPort_No blocks connecting and the user is told.
            if (Serial_port_detection_value == true)
            {
                COMPort_No = false;
            }
            else
            {
                COMPort_No = true;
                MessageBox.Show("No available serial ports found！", "Error message");
            }
        }

        /// <summary>
        /// Rescans each time the drop-down is clicked, so the list tracks ports plugged in or
        /// released since the last scan. The scan also appends to the log.
        /// </summary>
        private void cbx_COMPort_Click(object sender, EventArgs e)
        {
            Serial_port_detection();
        }

        /// <summary>
        /// A blank or whitespace-only selection counts as no port.
        /// </summary>
        private bool CheckPortSetting()                 //检测串口
        {
            if (cbx_COMPort.Text.Trim() == "") return false;
            return true;
        }

        /// <summary>
        /// Builds a new SerialPort at 115200 baud with no read timeout and hooks sp_DataReceived.
        /// The port name comes from the log: when its second line is non-empty, the combo text is
        /// used, otherwise the first line. After an image is opened the log starts with "with=..."
        /// and "height=...", so the combo text wins. After a scan that found only COM3, the log is
        /// "COM3" and an empty line, so COM3 is used. Text with fewer than two lines makes Lines[1]
        /// throw, and btnOpenCom_Click's outer catch swallows that.
        /// </summary>
        private void SetPortProperty()
        {
            sp = new SerialPort();
            if (textBox_massage.Lines[1] != "")
                sp.PortName = cbx_COMPort.Text.Trim();
            else
                sp.PortName = textBox_massage.Lines[0];
            // A ReadTimeout of -1 makes Read wait without limit.
            sp.BaudRate = 115200;                       /*波特率*/
            sp.ReadTimeout = -1;                        /*超时*/
            sp.RtsEnable = true;                        //自动请求
            /**串口接收中断函数关联*/
            sp.DataReceived += new SerialDataReceivedEventHandler(sp_DataReceived);
        }

        /// <summary>
        /// Toggles the connection. Connecting needs a detected port and a selection. sp is built
        /// only when isSetProperty is false and is then opened; success turns the button green. A
        /// failed open clears both flags, rescans and shows an error. Disconnecting closes sp,
        /// clears the flags so the next connect builds a new port, and disables Display.
        /// </summary>
        private void btnOpenCom_Click(object sender, EventArgs e)       //连接串口开关
        {
            if (!isOpen)
            {
                try
                {
                    if (COMPort_No == false)
                    {
                        if (!CheckPortSetting())
                        {
                            MessageBox.Show("The serial port is not set!", "Error message");
                            return;
                        }
                        if (!isSetProperty)
                        {
                            SetPortProperty();
                            isSetProperty = true;
                        }

                        try
                        {
                            sp.Open();
                            isOpen = true;
                            textBox_massage.AppendText("connect is success！\r\n");
                            btnOpenCom.BackColor = Color.Green;
                            // Display is enabled only once an image has been opened, and it takes
                            // the form's own Enabled state.
                            if (imageName != null)
                                Button_send.Enabled = this.Enabled;
                        }
                        catch (Exception)
                        {
                            // Clearing isSetProperty means the next attempt builds a new
                            // SerialPort, which picks up a changed selection.
                            isSetProperty = false;
                            isOpen = false;
                            Serial_port_detection();
                            MessageBox.Show("The serial port is invalid or has been occupied！", "Error message");
                        }
                    }
                    else
                    {
                        // With no usable port from the last scan, the click rescans and reports
                        // instead of opening.
                        Serial_port_detection();
                        MessageBox.Show("The serial port is invalid or has been occupied！", "Error message");
                    }                         
                }
                catch (Exception) { }
            }
            else
            {
                try
                {
                    // Any exception while closing is ignored, and the flags are then left as they
                    // were.
                    sp.Close();
                    isOpen = false;
                    isSetProperty = false;
                    textBox_massage.AppendText("connect is fail！\r\n");
                    btnOpenCom.BackColor = Color.Transparent;
                    Button_send.Enabled = false;
                }
                catch (Exception)
                {
                }
            }
        }

        private void btnCleandata_Click(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// Handles the device's reply on the serial port's event thread. It reads a 10-byte frame,
        /// waits 10 ms and drops whatever else arrived. It then moves to the UI thread with Invoke,
        /// because it writes to the log and starts the upload. A frame is accepted when bytes 0, 1
        /// and 9 are 0xa0, 0x50 and 0xff and byte 8 equals the low byte of the sum of bytes 0 to 7.
        /// A byte 2 of 0xf1 is the handshake answer; byte 3 then chooses the IC code and
        /// Picture_data_send runs.
        /// </summary>
        private void sp_DataReceived(object sender, SerialDataReceivedEventArgs e)      //data收数据
        {
            /*当Eof时，跳出该初始函数*/
            if (e.EventType == SerialData.Eof)
                return;

            /*检验初始化为0*/
            byte SumDataR = 0;

            /*接收数据*/
            sp.Read(data_Rx, 0, USART_RX_LEN);
            // The count returned by Read is not used, so any bytes this read does not fill keep
            // their earlier contents. The pause and the discard throw away anything that arrives
            // after these ten bytes.
            Thread.Sleep(10);
            sp.DiscardInBuffer();

            /*设置控件文本*/
            this.Invoke((MethodInvoker)delegate
            {

                /*数据校验*/
                if ((data_Rx[0] == 0xa0) && (data_Rx[1] == 0x50) && (data_Rx[USART_RX_LEN - 1] == 0xff))
                {
                    // The sum is kept in a byte, so it wraps mod 256. Example: a0 50 f1 80
                    // followed by four zero bytes sum to 609, whose low byte is 0x61, so byte 8
                    // must be 0x61 for the frame to count.
                    for (int i = 0; i < USART_RX_LEN - 2; i++)
                        SumDataR += data_Rx[i];
                }

                /*数据解析*/
                if (data_Rx[USART_RX_LEN - 2] == SumDataR)
                {
                    USART_RX_DATA_OK = true;
                    if (USART_RX_DATA_OK)
                    {
                        USART_RX_DATA_OK = false;
                        /*如果接收到应答数据*/
                        if ((data_Rx[2] == 0xf1))
                        {
                            Data_Connect_OK = true;
                            if (Data_Connect_OK)
                            {
                                textBox_massage.AppendText("Successful handshake\r\n");
                                // A byte 3 of 0x80 marks an SSD controller (IC_model 0xd1); any
                                // other value is treated as UC (0xa1).
                                if (data_Rx[3] == 0x80)
                                {
                                    textBox_massage.AppendText("SSD is connected\r\n");
                                    IC_model = 0xd1;
                                }
                                else
                                {
                                    textBox_massage.AppendText("UC is connected\r\n");
                                    IC_model = 0xa1;
                                }
                                Data_Connect_OK = false;
                                // The upload runs inside Invoke on the UI thread, so the form does
                                // not respond while the chunks are written and the 100 ms pauses
                                // between them pass.
                                Picture_data_send();
                            }
                        }
                    }
                }
            });
        }


        /// <summary>
        /// Sets Data_Connect_OK when a frame already accepted (USART_RX_DATA_OK) carries 0xf2 in
        /// byte 2. The OK flag is consumed on entry.
        /// </summary>
        private void SerialDataAnalysis()       //数据解析
        {
            if (USART_RX_DATA_OK)
            {
                USART_RX_DATA_OK = false;
                if (data_Rx[2] == 0xf2)   /*如果接收到应答数据*/
                {
                    Data_Connect_OK = true;
                }
            }
        }

        /// <summary>
        /// Packs the picture box image into a 1-bit black plane for SSD controllers. A pixel with
        /// R, G and B all at or below 10 gives 0, any other pixel gives 1, most significant bit
        /// first. Images up to 416 x 240 go column by column, left to right, eight rows per byte
        /// with the top row in bit 7, height/8 bytes per column. Larger images go row by row from
        /// the bottom row up, eight pixels per byte with the leftmost in bit 7. The returned buffer
        /// always has ten million bytes, and only the first width * height / 8 are meaningful.
        /// </summary>
        public byte[] GetPictureData_SSD(string imagePath)
        {
            Bitmap bitmap = new Bitmap(pictureBox1.Image);
            int width = bitmap.Width;
            int height = bitmap.Height;
            // A 122-row image is packed as 128 rows; the 250 x 128 branch below supplies the six
            // missing rows.
            if (height == 122)
                height = 128;
            byte[] bw = new byte[10000000];
            int iBW = 0;
            byte data = 0;


            if (width <= 416 && height <= 240)
            {
                for (int x = 0; x <= width - 1; x++)
                {
                    // data is not cleared per byte, but eight doublings push every earlier bit out
                    // of the byte before it is stored.
                    data = 0;
                    for (int y = 0; y <= height / 8 - 1; y++)
                    {
                        if (width == 250 && height == 128)
                        {
                            for (int i = 0; i < 8; i++)
                            {
                                // For 250 x 128, the sixteenth byte of a column covers rows 120 to
                                // 127. Only rows 120 and 121 exist in a 122-row bitmap, so the
                                // other six bits are written as 1 (white) without reading pixels.
                                // Example: row 120 dark and row 121 light give 0111 1111 = 0x7f.
                                if (y == 15)
                                {
                                    if (i < 2)
                                    {
                                        data *= 2;
                                        Color pixel1 = bitmap.GetPixel(x, y * 8 + i);
                                        if ((pixel1.R <= 10 && pixel1.G <= 10 && pixel1.B <= 10))
                                            data = data;
                                        else
                                            data++;
                                    }
                                    else
                                    {
                                        data *= 2;
                                        data++;
                                    }
                                }
                                else
                                {
                                    data *= 2;
                                    Color pixel1 = bitmap.GetPixel(x, y * 8 + i);
                                    if ((pixel1.R <= 10 && pixel1.G <= 10 && pixel1.B <= 10))
                                        data = data;
                                    else
                                        data++;
                                }
                            }
                            bw[iBW] = data;
                            iBW++;
                        }
                        else
                        {
                            for (int i = 0; i < 8; i++)
                            {
                                // Example: eight rows dark, light, light, dark, light, light,
                                // light, light give 0110 1111 = 0x6f.
                                data *= 2;
                                Color pixel1 = bitmap.GetPixel(x, y * 8 + i);
                                if ((pixel1.R <= 10 && pixel1.G <= 10 && pixel1.B <= 10))
                                    data = data;
                                else
                                    data++;
                            }
                            bw[iBW] = data;
                            iBW++;
                        }
                    }
                }
            }
            else
            {
                // Here x runs over rows from the bottom up and y over byte positions across the
                // row, so the first stored byte holds the eight leftmost pixels of the bottom row.
                for (int x = height - 1; x >= 0; x--)
                {
                    data = 0;
                    for (int y = 0; y <= width / 8 - 1; y++)
                    {
                        for (int i = 0; i < 8; i++)
                        {
                            data *= 2;
                            Color pixel1 = bitmap.GetPixel(y * 8 + i, x);
                            if ((pixel1.R <= 10 && pixel1.G <= 10 && pixel1.B <= 10))
                                data = data;
                            else
                                data++;
                        }
                        bw[iBW] = data;
                        iBW++;
                    }
                }
            }
            return bw;
        }

        /// <summary>
        /// Builds the red plane in the same layouts as GetPictureData_SSD. The bit is 0 where a
        /// pixel is red (R above 100, G and B at or below 100) and 1 everywhere else, so black and
        /// white pixels both read as 1 here. Finding any red pixel raises PictureDataRed_Flag.
        /// </summary>
        public byte[] GetPictureDataRed_SSD(string imagePath)
        {
            Bitmap bitmap = new Bitmap(pictureBox1.Image);
            int width = bitmap.Width;
            int height = bitmap.Height;
            if (height == 122)
                 height = 128;
            byte[] red = new byte[10000000];
            int iR = 0;
            byte data = 0;

            if (width <= 416 && height <= 240)
            {
                for (int x = 0; x <= width - 1; x++)
                {
                    data = 0;
                    for (int y = 0; y <= height / 8 - 1; y++)
                    {
                        if (width == 250 && height == 128)
                        {
                            for (int i = 0; i < 8; i++)
                            {
                                // Same 250 x 128 padding as the black plane: rows 122 to 127 are
                                // written as 1, meaning not red.
                                if (y == 15)
                                {
                                    if (i < 2)
                                    {
                                        data *= 2;
                                        Color pixel1 = bitmap.GetPixel(x, y * 8 + i);
                                        if ((pixel1.R > 100 && pixel1.G <= 100 && pixel1.B <= 100))
                                        {
                                            PictureDataRed_Flag = true;
                                            data = data;
                                        }
                                        else
                                            data++;
                                    }
                                    else
                                    {
                                        data *= 2;
                                        data++;
                                    }
                                }
                                else
                                {
                                    data *= 2;
                                    Color pixel1 = bitmap.GetPixel(x, y * 8 + i);
                                    if ((pixel1.R > 100 && pixel1.G <= 100 && pixel1.B <= 100))
                                    {
                                        PictureDataRed_Flag = true;
                                        data = data;
                                    }
                                    else
                                        data++;
                                }
                            }
                            red[iR] = data;
                            iR++;
                        }
                        else
                        {
                            for (int i = 0; i < 8; i++)
                            {
                                data *= 2;
                                Color pixel1 = bitmap.GetPixel(x, y * 8 + i);
                                if ((pixel1.R > 100 && pixel1.G <= 100 && pixel1.B <= 100))
                                {
                                    PictureDataRed_Flag = true;
                                    data = data;
                                }
                                else
                                    data++;
                            }
                            red[iR] = data;
                            iR++;
                        }
                    }
                }
            }
            else
            {
                // Uses the same bottom-up row order as GetPictureData_SSD, so byte n of both
                // planes covers the same eight pixels.
                for (int x = height - 1; x >= 0; x--)
                {
                    data = 0;
                    for (int y = 0; y <= width / 8 - 1; y++)
                    {
                        for (int i = 0; i < 8; i++)
                        {
                            data *= 2;
                            Color pixel1 = bitmap.GetPixel(y * 8 + i, x);
                            if ((pixel1.R > 100 && pixel1.G <= 100 && pixel1.B <= 100))
                            {
                                PictureDataRed_Flag = true;
                                data = data;
                            }

                            else
                                data++;
                        }
                        red[iR] = data;
                        iR++;
                    }
                }
            }
            return red;
        }

        /// <summary>
        /// Packs the black plane for UC controllers. Dark means all three channels at or below 50
        /// (a looser cut than the SSD packer's 10) and gives 0; anything else gives 1. Images up to
        /// 416 x 240 are packed column by column, with rows past the bitmap's real height read as
        /// white, and the column order is then reversed. Larger images are packed row by row from
        /// the top, with every byte inverted for 648 x 480, 800 x 480 and 1304 x 984.
        /// </summary>
        public byte[] GetPictureData(string imagePath)
        {
        
            Bitmap bitmap = new Bitmap(pictureBox1.Image);
            int width = bitmap.Width;
            int height = bitmap.Height;
            if (height == 122)
                height = 128;

            byte[] bw = new byte[10000000];
            int iBW = 0;
            byte data = 0;


            if (width <= 416 && height <= 240)
            {
                for (int x = 0; x <= width - 1; x++)
                {
                    data = 0;
                    for (int y = 0; y <= height / 8 - 1; y++)
                    {
                        for (int i = 0; i < 8; i++)
                        {
                            data *= 2;
                            // For a 122-row image padded to 128, rows 122 to 127 fall outside the
                            // bitmap and are taken as white, which ends each column with six 1
                            // bits.
                            Color pixel1 = y * 8 + i < bitmap.Height ? bitmap.GetPixel(x, y * 8 + i) : Color.White;
                            if ((pixel1.R <= 50 && pixel1.G <= 50 && pixel1.B <= 50))
                                data = data;
                            else
                                data++;
                        }
                        bw[iBW] = data;
                        iBW++;
                    }
                }
                int Length = width * height / 8;
                int line = height / 8;
                byte[] reversed = new byte[Length];
                int iLine = 0;
                int m = 1;
                for (int ii = 0; ii < Length; ii++)
                {
                    reversed[ii] = bw[Length - (line * m - ii % line)];
                    iLine++;
                    if (iLine >= line)
                    {
                        m++;
                        iLine = 0;
                    }
                }
                // This branch returns an array of exactly Length bytes, unlike the
                // ten-million-byte buffer of the larger-image branch.
                return reversed;
            }
            else
            {
                for (int x = 0; x <= height - 1; x++)
                {
                    data = 0;
                    for (int y = 0; y <= width / 8 - 1; y++)
                    {
                        for (int i = 0; i < 8; i++)
                        {
                            data *= 2;
                            Color pixel1 = bitmap.GetPixel(y * 8 + i, x);
                            if ((pixel1.R <= 50 && pixel1.G <= 50 && pixel1.B <= 50))
                                data = data;
                            else
                                data++;
                        }
                        // For these three sizes each byte is inverted, so dark pixels become 1 and
                        // light ones 0. Example: light, light, dark, then five light pixels pack
                        // to 1101 1111 = 0xdf, which is stored as 0x20.
                        if (width == 648 && height == 480 || width == 800 && height == 480
                            || width == 1304 && height == 984)
                            bw[iBW] = (byte)~data;
                        else
                            bw[iBW] = data;
                        iBW++;
                    }
                }
                return bw;
               
            }
             
        }

        /// <summary>
        /// Builds the UC red plane. A red pixel (R above 100, G and B at or below 100) gives 0,
        /// anything else 1, and PictureDataRed_Flag is raised on a red pixel. Small images use the
        /// same padded column packing and column reversal as GetPictureData. button_Pic_Open_Click
        /// and Shake_hands_data call it only for the flag and discard the result.
        /// </summary>
        public byte[] GetPictureDataRed(string imagePath)
        {          
            Bitmap bitmap = new Bitmap(pictureBox1.Image);
            int width = bitmap.Width;
            int height = bitmap.Height;
            //2.13寸的屏幕需要独立
            if (height == 122)
                height = 128;
            byte[] red = new byte[10000000];
            int iR = 0;
            byte data = 0;


            if (width <= 416 && height <= 240)
            {
                for (int x = 0; x <= width - 1; x++)
                {
                    data = 0;
                    for (int y = 0; y <= height / 8 - 1; y++)
                    {
                        for (int i = 0; i < 8; i++)
                        {
                            data *= 2;
                            Color pixel1 = y * 8 + i < bitmap.Height ? bitmap.GetPixel(x, y * 8 + i) : Color.White;
                            if ((pixel1.R > 100 && pixel1.G <= 100 && pixel1.B <= 100))
                            {
                                PictureDataRed_Flag = true;
                                data = data;
                            }

                            else
                                data++;
                        }
                        red[iR] = data;
                        iR++;
                    }
                }
                // Same column reversal as GetPictureData, so byte n of both planes covers the same
                // eight pixels.
                int Length = width * height / 8;
                int line = height / 8;
                byte[] reversed = new byte[Length];
                int iLine = 0;
                int m = 1;
                for (int ii = 0; ii < Length; ii++)
                {
                    reversed[ii] = red[Length - (line * m - ii % line)];
                    iLine++;
                    if (iLine >= line)
                    {
                        m++;
                        iLine = 0;
                    }
                }
                return reversed;
            }
            else
            {
                // Of these sizes, only 400 x 300 keeps its bytes uninverted; the other three are
                // stored inverted, as in GetPictureData.
                if (width == 400 && height == 300 || 
                    width == 648 && height == 480 || width == 800 && height == 480 
                    || width == 1304 && height == 984)
                {
                    for (int x = 0; x <= height - 1; x++)
                    {
                        data = 0;
                        for (int y = 0; y <= width / 8 - 1; y++)
                        {
                            for (int i = 0; i < 8; i++)
                            {
                                data *= 2;
                                Color pixel1 = bitmap.GetPixel(y * 8 + i, x);
                                if ((pixel1.R > 100 && pixel1.G <= 100 && pixel1.B <= 100))
                                {
                                    data = data;
                                    PictureDataRed_Flag = true;
                                }
                                else
                                    data++;
                            }
                            if (width == 648 && height == 480 || width == 800 && height == 480
                             || width == 1304 && height == 984)
                                red[iR] = (byte)~data;
                            else
                                red[iR] = data;
                            iR++;
                        }
                    }
                    return red;
                }
                else if (width == 640 && height == 384)     //3色用
                {
                    // For 640 x 384 each byte carries four pixels, two bits each, leftmost in the
                    // high bits. Red is 10, black (all channels at or below 10) is 11, and
                    // anything else is 00. Example: red, black, white, red packs to 10 11 00 10 =
                    // 0xb2. A row takes 160 bytes and the image 61,440.
                    for (int x = 0; x <= height - 1; x++)
                    {
                        for (int y = 0; y <= width / 4 - 1; y++)
                        {
                            data = 0;
                            for (int i = 0; i < 4; i++)
                            {
                                Color pixel2 = bitmap.GetPixel(y * 4 + i, x);
                                if ((pixel2.R > 100 && pixel2.G <= 100 && pixel2.B <= 100))
                                {
                                    data += 2;
                                    PictureDataRed_Flag = true;
                                }
                                else if ((pixel2.R <= 10 && pixel2.G <= 10 && pixel2.B <= 10))
                                {
                                    data += 3;
                                }
                                else
                                    data = data;

                                // The shift is skipped after the fourth pixel, so the last pair
                                // lands in the low two bits instead of being pushed out.
                                if (i != 3)
                                    data <<= 2;
                            }
                            red[iR] = data;
                            iR++;
                        }
                    }
                    return red;
                }
                else
                {
                    // Other large sizes: a plain row-major red plane from the top row, with no
                    // inversion.
                    for (int x = 0; x <= height - 1; x++)
                    {
                        data = 0;
                        for (int y = 0; y <= width / 8 - 1; y++)
                        {
                            for (int i = 0; i < 8; i++)
                            {
                                data *= 2;
                                Color pixel1 = bitmap.GetPixel(y * 8 + i, x);
                                if ((pixel1.R > 100 && pixel1.G <= 100 && pixel1.B <= 100))
                                {
                                    data = data;
                                    PictureDataRed_Flag = true;
                                }

                                else
                                    data++;
                            }
                            red[iR] = data;
                            iR++;
                        }
                    }
                    return red;
                }
            }
        
        }

        /// <summary>
        /// Only raises PictureDataRed_Flag if the bitmap has a red pixel; nothing is packed. Rows
        /// past the last full group of eight are not examined, so for a 122-row bitmap rows 120 and
        /// 121 are skipped.
        /// </summary>
        public void GetRed(Bitmap bitmap)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;

            for (int x = 0; x <= width - 1; x++)
            {
                for (int y = 0; y <= height / 8 - 1; y++)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        Color pixel1 = bitmap.GetPixel(x, y * 8 + i);
                        if ((pixel1.R > 100 && pixel1.G <= 100 && pixel1.B <= 100))
                        {
                            PictureDataRed_Flag = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Repaints red pixels black in the given bitmap, changing it in place. As in GetRed, rows
        /// past the last full group of eight are left untouched.
        /// </summary>
        public void PicToBW(Bitmap bitmap)
        {
            int width = bitmap.Width;
            int height = bitmap.Height;

            for (int x = 0; x <= width - 1; x++)
            {
                for (int y = 0; y <= height / 8 - 1; y++)
                {
                    for (int i = 0; i < 8; i++)
                    {
                        Color pixel1 = bitmap.GetPixel(x, y * 8 + i);
                        if ((pixel1.R > 100 && pixel1.G <= 100 && pixel1.B <= 100))
                        {
                            bitmap.SetPixel(x, y * 8 + i, Color.Black);
                        }
                    }
                }
            }
        }

       
        /// <summary>
        /// Packs the picture at two bits per pixel for UC controllers. All channels at or below 10
        /// give 0, all at or above 240 give 3, and anything else gives 1 when the channel average
        /// is at most 127, otherwise 2. Small images go column by column, four rows per byte with
        /// the top row in the high bits, and the columns are then reversed as in GetPictureData.
        /// Larger images go row by row, four pixels per byte. Example: white, (200,200,200),
        /// (100,50,50) and black give 3, 2, 1, 0, which is 0xe4.
        /// </summary>
        public byte[] GetPictureData_4Gray(string imagePath)
        {
    
            Bitmap bitmap = new Bitmap(pictureBox1.Image);
            int width = bitmap.Width;
            int height = bitmap.Height;
            if (height == 122)
                height = 128;

            byte[] red = new byte[100000000];
            int iR = 0;
            byte data = 0;

            if (width <= 416 && height <= 240)
            {
                for (int x = 0; x <= width - 1; x++)
                {
                    data = 0;
                    for (int y = 0; y <= height / 4 - 1; y++)
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            data *= 4;
                            // Rows beyond the real bitmap read as white and pack to 3, which pads
                            // a 122-row image to 128.
                            Color pixel1 = y * 4 + i < bitmap.Height ? bitmap.GetPixel(x, y * 4 + i) : Color.White;
                            if ((pixel1.R <= 10 && pixel1.G <= 10 && pixel1.B <= 10))
                                data = data;
                            else if ((pixel1.R >= 240 && pixel1.G >= 240 && pixel1.B >= 240))
                                data += 3;
                            else
                            {
                                int gray = ((pixel1.R + pixel1.G + pixel1.B) / 3);
                                if (gray <= 127)
                                    data++;
                                else
                                    data += 2;
                            }
                        }
                        red[iR] = data;
                        iR++;
                    }
                }
                // line is now height/4 bytes per column; otherwise the reversal is the same as in
                // GetPictureData.
                int Length = width * height / 4;
                int line = height / 4;
                byte[] reversed = new byte[Length];
                int iLine = 0;
                int m = 1;
                for (int ii = 0; ii < Length; ii++)
                {
                    reversed[ii] = red[Length - (line * m - ii % line)];
                    iLine++;
                    if (iLine >= line)
                    {
                        m++;
                        iLine = 0;
                    }
                }
                return reversed;
            }
            else
            {
                for (int x = 0; x <= height - 1; x++)
                {
                    data = 0;
                    for (int y = 0; y <= width / 4 - 1; y++)
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            data *= 4;
                            Color pixel1 = bitmap.GetPixel(y * 4 + i, x);
                            if ((pixel1.R <= 10 && pixel1.G <= 10 && pixel1.B <= 10))
                                data = data;
                            else if ((pixel1.R >= 240 && pixel1.G >= 240 && pixel1.B >= 240))
                                data += 3;
                            else
                            {
                                int gray = ((pixel1.R + pixel1.G + pixel1.B) / 3);
                                if (gray <= 127)
                                    data++;
                                else
                                    data += 2;
                            }
                        }
                        // Only 800 x 480 has its bytes inverted in this mode.
                        if (width == 800 && height == 480)
                            red[iR] = (byte)~data;
                        else
                            red[iR] = data;
        
                        iR++;
                    }
                }
                return red;
            }
        }

        /// <summary>
        /// Two-bit packing for SSD controllers, with the same levels as GetPictureData_4Gray. Small
        /// images go column by column without reversal; larger ones go row by row from the bottom
        /// up. The 250 x 128 case pads a 122-row image: each column has 32 bytes, and the last two
        /// cover rows 120 to 127.
        /// </summary>
        public byte[] GetPictureData_SSD_4Gray(string imagePath)
        {

            Bitmap bitmap = new Bitmap(pictureBox1.Image);
            int width = bitmap.Width;
            int height = bitmap.Height;

            if (height == 122 || height == 128)
                height = 128;

            byte[] red = new byte[100000000];
            int iR = 0;
            byte data = 0;

            if (width <= 416 && height <= 240)
            {
                //目前2.13寸（128*64）屏幕需要独立
                for (int x = 0; x <= width - 1; x++)
                {
                    data = 0;
                    for (int y = 0; y <= height / 4 - 1; y++)
                    {
                        if (width == 250 && height == 128)
                        {
                            for (int i = 0; i < 4; i++)
                            {
                                // Byte 30 covers rows 120 to 123: the two real rows are read and
                                // the last two pixels are written as 3 (white). Byte 31 covers
                                // rows 124 to 127 and is all 3, that is 0xff.
                                if (y == 30)
                                {
                                    if (i < 2)
                                    {
                                        data *= 4;
                                        Color pixel1 = bitmap.GetPixel(x, y * 4 + i);
                                        if (pixel1.R <= 10 && pixel1.G <= 10 && pixel1.B <= 10)
                                            data = data;
                                        else if (pixel1.R >= 240 && pixel1.G >= 240 && pixel1.B >= 240)
                                            data += 3;
                                        else
                                        {
                                            int gray = ((pixel1.R + pixel1.G + pixel1.B) / 3);
                                            if (gray <= 127)
                                                data++;
                                            else
                                                data += 2;
                                        }
                                    }
                                    else
                                    {
                                        data *= 4;
                                        data += 3;
                                    }
                                }
                                else if (y == 31)        //最后一行数据刷白
                                {
                                    data *= 4;
                                    data += 3;
                                }
                                else
                                {
                                    data *= 4;
                                    Color pixel1 = bitmap.GetPixel(x, y * 4 + i);
                                    if (pixel1.R <= 10 && pixel1.G <= 10 && pixel1.B <= 10)
                                        data = data;
                                    else if (pixel1.R >= 240 && pixel1.G >= 240 && pixel1.B >= 240)
                                        data += 3;
                                    else
                                    {
                                        int gray = ((pixel1.R + pixel1.G + pixel1.B) / 3);
                                        if (gray <= 127)
                                            data++;
                                        else
                                            data += 2;
                                    }
                                }
                            }
                            red[iR] = data;
                            iR++;
                        }
                        else
                        {
                            for (int i = 0; i < 4; i++)
                            {
                                data *= 4;
                                Color pixel1 = bitmap.GetPixel(x, y * 4 + i);
                                if (pixel1.R <= 10 && pixel1.G <= 10 && pixel1.B <= 10)
                                    data = data;
                                else if (pixel1.R >= 240 && pixel1.G >= 240 && pixel1.B >= 240)
                                    data += 3;
                                else
                                {
                                    int gray = ((pixel1.R + pixel1.G + pixel1.B) / 3);
                                    if (gray <= 127)
                                        data++;
                                    else
                                        data += 2;
                                }
                            }
                            red[iR] = data;
                            iR++;
                        }

                    }
                }
            }
            else
            {
                for (int x = height - 1; x >= 0; x--)
                {
                    data = 0;
                    for (int y = 0; y <= width / 4 - 1; y++)
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            data *= 4;
                            Color pixel1 = bitmap.GetPixel(y * 4 + i, x);
                            if ((pixel1.R <= 10 && pixel1.G <= 10 && pixel1.B <= 10))
                                data = data;
                            else if ((pixel1.R >= 240 && pixel1.G >= 240 && pixel1.B >= 240))
                                data += 3;
                            else
                            {
                                int gray = ((pixel1.R + pixel1.G + pixel1.B) / 3);
                                if (gray <= 127)
                                    data++;
                                else
                                    data += 2;
                            }
                        }
                        red[iR] = data;
                        iR++;
                    }
                }
            }
            return red;
        }


        /// <summary>
        /// Packs four bits per pixel, two pixels per byte with the first in the high nibble. The
        /// level is the channel average in bands of 16, except that 224 to 238 gives 14 and 239
        /// upward gives 15. Small images go column by column without reversal, and larger ones row
        /// by row from the top. Example: averages 40 and 200 give levels 2 and 12, stored as 0x2c.
        /// </summary>
        public byte[] GetPictureData_16Gray(string imagePath)
        {

            Bitmap bitmap = new Bitmap(pictureBox1.Image);
            int width = bitmap.Width;
            int height = bitmap.Height;

            // A 122-row image is treated as 128 rows; the 250 x 128 branch fills in the extra
            // rows.
            if (height == 122 || height == 128)
                height = 128;

            byte[] red = new byte[100000000];
            int iR = 0;
            byte data = 0;


            if (width <= 416 && height <= 240)
            {
                //目前2.13寸（128*64）屏幕需要独立     
                for (int x = 0; x <= width - 1; x++)
                {
                    data = 0;
                    for (int y = 0; y <= height / 2 - 1; y++)
                    {
                        if (width == 250 && height == 128)
                        {
                            for (int i = 0; i < 2; i++)
                            {
                                // Byte 61 of a column covers rows 122 and 123, so from there on
                                // every nibble is 15 (white) and no pixels are read. Rows 0 to 121
                                // come from the bitmap.
                                if (y >= 61)//最后一行
                                {
                                    data *= 16;
                                    data += 15;
                                }
                                else
                                {
                                    data *= 16;
                                    Color pixel1 = bitmap.GetPixel(x, y * 2 + i);
                                    int gray = ((pixel1.R + pixel1.G + pixel1.B) / 3);
                                    if (gray < 16)
                                        data = data;
                                    else if (16 <= gray && gray < 32)
                                        data++;
                                    else if (32 <= gray && gray < 48)
                                        data += 2;
                                    else if (48 <= gray && gray < 64)
                                        data += 3;
                                    else if (64 <= gray && gray < 80)
                                        data += 4;
                                    else if (80 <= gray && gray < 96)
                                        data += 5;
                                    else if (96 <= gray && gray < 112)
                                        data += 6;
                                    else if (112 <= gray && gray < 128)
                                        data += 7;
                                    else if (128 <= gray && gray < 144)
                                        data += 8;
                                    else if (144 <= gray && gray < 160)
                                        data += 9;
                                    else if (160 <= gray && gray < 176)
                                        data += 10;
                                    else if (176 <= gray && gray < 192)
                                        data += 11;
                                    else if (192 <= gray && gray < 208)
                                        data += 12;
                                    else if (208 <= gray && gray < 224)
                                        data += 13;
                                    else if (224 <= gray && gray < 239)
                                        data += 14;
                                    else if (239 <= gray && gray < 256)
                                        data += 15;

                                }

                            }
                            red[iR] = data;
                            iR++;
                        }
                        else
                        {
                            for (int i = 0; i < 2; i++)
                            {
                                data *= 16;
                                Color pixel1 = bitmap.GetPixel(x, y * 2 + i);
                                int gray = ((pixel1.R + pixel1.G + pixel1.B) / 3);
                                if (gray < 16)
                                    data = data;
                                else if (16 <= gray && gray < 32)
                                    data++;
                                else if (32 <= gray && gray < 48)
                                    data += 2;
                                else if (48 <= gray && gray < 64)
                                    data += 3;
                                else if (64 <= gray && gray < 80)
                                    data += 4;
                                else if (80 <= gray && gray < 96)
                                    data += 5;
                                else if (96 <= gray && gray < 112)
                                    data += 6;
                                else if (112 <= gray && gray < 128)
                                    data += 7;
                                else if (128 <= gray && gray < 144)
                                    data += 8;
                                else if (144 <= gray && gray < 160)
                                    data += 9;
                                else if (160 <= gray && gray < 176)
                                    data += 10;
                                else if (176 <= gray && gray < 192)
                                    data += 11;
                                else if (192 <= gray && gray < 208)
                                    data += 12;
                                else if (208 <= gray && gray < 224)
                                    data += 13;
                                else if (224 <= gray && gray < 239)
                                    data += 14;
                                else if (239 <= gray && gray < 256)
                                    data += 15;
                            }
                            red[iR] = data;
                            iR++;
                        }
         
                    }
                }
            }
            else
            {
                for (int x = 0; x <= height - 1; x++)
                {
                    data = 0;
                    for (int y = 0; y <= width / 2 - 1; y++)
                    {
                        for (int i = 0; i < 2; i++)
                        {
                            data *= 16;
                            Color pixel1 = bitmap.GetPixel(y * 2 + i, x);
                            int gray = ((pixel1.R + pixel1.G + pixel1.B) / 3);
                            if (gray < 16)
                                data = data;
                            else if (16 <= gray && gray < 32)
                                data++;
                            else if ((32 <= gray && gray < 48))
                                data += 2;
                            else if ((48 <= gray && gray < 64))
                                data += 3;
                            else if ((64 <= gray && gray < 80))
                                data += 4;
                            else if ((80 <= gray && gray < 96))
                                data += 5;
                            else if ((96 <= gray && gray < 112))
                                data += 6;
                            else if ((112 <= gray && gray < 128))
                                data += 7;
                            else if ((128 <= gray && gray < 144))
                                data += 8;
                            else if ((144 <= gray && gray < 160))
                                data += 9;
                            else if ((160 <= gray && gray < 176))
                                data += 10;
                            else if ((176 <= gray && gray < 192))
                                data += 11;
                            else if ((192 <= gray && gray < 208))
                                data += 12;
                            else if ((208 <= gray && gray < 224))
                                data += 13;
                            else if ((224 <= gray && gray < 239))
                                data += 14;
                            else if ((239 <= gray && gray < 256))
                                data += 15;

                        }
                        red[iR] = data;
                        iR++;
                    }
                }
            }
            return red;
        }

        /// <summary>
        /// One byte per pixel. The channel average is used directly, except that the switch
        /// replaces a few exact averages with other values; for an average of 0x6a, the red channel
        /// picks between two results. Multiplying data by 256 and casting to byte gives 0, so each
        /// stored byte is just this pixel's value. Small images go column by column without
        /// reversal, and larger ones row by row from the top.
        /// </summary>
        public byte[] GetPictureData_256Gray(string imagePath)
        {

            Bitmap bitmap = new Bitmap(pictureBox1.Image);
            int width = bitmap.Width;
            int height = bitmap.Height;

            if (height == 122 || height == 128)
                height = 128;

            byte[] red = new byte[100000000];
            int iR = 0;
            byte data = 0;
            if (width <= 416 && height <= 240)
            {
                //目前2.13寸（128*64）屏幕需要独立     
                for (int x = 0; x <= width - 1; x++)
                {
                    data = 0;
                    for (int y = 0; y <= height / 1 - 1; y++)
                    {
                        if (width == 250 && height == 128)
                        {
                            for (int i = 0; i < 1; i++)
                            {
                                // Rows 122 to 127 of a 250 x 128 image do not exist in a 122-row
                                // bitmap and are written as 0xff.
                                if (y >= 122)//最后一行
                                {
                                    data = (byte)(data * 256);
                                    data += 0xff;
                                }
                                else
                                {

                                    data =(byte) (data*256);
                                    Color pixel1 = bitmap.GetPixel(x, y + i);
                                    int gray = ((pixel1.R + pixel1.G + pixel1.B) / 3);
                                    // Averages not listed here pass through unchanged; for
                                    // example, 0x60 becomes 0x39 but 0x61 stays 0x61.
                                    switch (gray)
                                    {
                                        case 255:
                                        gray = 0xff;
                                        break;


                                        case 0xaa:
                                        gray = 0xfc;
                                        break;

                                        case 0x8a:
                                        gray = 0xf1;
                                        break;

                                        case 0x6a:
                                        if (pixel1.R == 255)
                                            gray = 0xe5;
                                        else
                                            gray = 0x4B;
                                        break;

                                        case 0x60:
                                        gray = 0x39;
                                        break;

                                        case 0x00:
                                        gray = 0x00;
                                        break;
                                    }
                                    data = (byte)(data + gray);

                                }

                            }
                            red[iR] = data;
                            iR++;
                        }
                        else
                        {
                            for (int i = 0; i < 1; i++)
                            {
                                data = (byte)(data * 256);
                                Color pixel1 = bitmap.GetPixel(x, y + i);
                                int gray = ((pixel1.R + pixel1.G + pixel1.B) / 3);
                                switch (gray)
                                {
                                    case 255:
                                    gray = 0xff;
                                    break;

                                    case 0xaa:
                                    gray = 0xfc;
                                    break;

                                    case 0x8a:
                                    gray = 0xf1;
                                    break;

                                    case 0x6a:
                                    if (pixel1.R == 255)
                                        gray = 0xe5;
                                    else
                                        gray = 0x4B;
                                    break;

                                    case 0x60:
                                    gray = 0x39;
                                    break;

                                    case 0x00:
                                    gray = 0x00;
                                    break;
                                }
                                data = (byte)(data + gray);
                            }
                            red[iR] = data;
                            iR++;
                        }
 
                    }
                }
            }
            else
            {
                for (int x = 0; x <= height - 1; x++)
                {
                    data = 0;
                    for (int y = 0; y <= width / 1 - 1; y++)
                    {
                        for (int i = 0; i < 1; i++)
                        {
                            data = (byte)(data * 256);
                            Color pixel1 = bitmap.GetPixel(y + i, x);
                            int gray = ((pixel1.R + pixel1.G + pixel1.B) / 3);
                            switch (gray)
                            {
                                case 255:
                                gray = 0xff;
                                break;

                                case 0xaa:
                                gray = 0xfc;
                                break;

                                case 0x8a:
                                gray = 0xf1;
                                break;

                                case 0x6a:
                                // This branch tests for R at 200 or more, where the small-image
                                // branches test for R equal to 255.
                                if (pixel1.R >= 200)
                                    gray = 0xe5;
                                else
                                    gray = 0x4B;
                                break;

                                case 0x60:
                                gray = 0x39;
                                break;

                                case 0x00:
                                gray = 0x00;
                                break;
                            }
                            data = (byte)(data + gray);
                        }
                        red[iR] = data;
                        iR++;
                    }
                }
            }
            return red;
        }

        //打开文件按钮
        private void button_Pic_Open_Click(object sender, EventArgs e)
        {
            // Loads the chosen file, resets the log, records the size, checks for red and maps the
            // resolution to model codes, then enables the editing buttons. Everything sits inside
            // a try with an empty catch. A file that Image.FromFile cannot read therefore stops
            // the handler silently, after the log has been cleared, imageName set and the save
            // button enabled.
            try
            {             
                openFileDialog1.Filter = "All files(*.*)|*.*|Image(*.bmp)|*.bmp|Image(*.jpg)|*.jpg";
                openFileDialog1.InitialDirectory = Application.StartupPath + "\\img\\" + "1.bmp";
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    button_SavePicture.Enabled = true;
                    button_SavePicture.BackColor = Color.Green;
                    textBox_massage.Text = "";
                    imageName = openFileDialog1.FileName;

                   
                    image = Image.FromFile(imageName);
                    pictureBox1.Image = image;

                    // bitmap0 keeps a separate Bitmap copy of the image as first loaded.
                    Bitmap p = new Bitmap(pictureBox1.Image);
                    bitmap0 = p;
                    //第一次打开款出来
                    int width = p.Width;
                    int height = p.Height;
                    width_pic = width;
                    height_pic = height;
                    // Called only to raise PictureDataRed_Flag. The flag is read and reset right
                    // away, so a later send or save rescans instead of inheriting it.
                    GetPictureDataRed(imageName);       //测试下有没有红色
                    btnOpenCom.Enabled = true;
                    if (PictureDataRed_Flag)
                    {
                        PictureDataRed_Flag = false;        //复位 复位！ 复位
                        label_ColorStatus.ForeColor = Color.Red;
                        label_ColorStatus.Text = "3-Color";
                    }
                    else
                    {
                        label_ColorStatus.ForeColor = Color.Black;
                        label_ColorStatus.Text = "2-Color";
                    }
                    // The log shows the raw height, so a 250 x 122 file reports 122 even though
                    // height_pic becomes 128 below.
                    textBox_massage.AppendText("with=" + width.ToString());
                    textBox_massage.AppendText("\r\n");
                    textBox_massage.AppendText("height=" + height.ToString());
                    textBox_massage.AppendText("\r\n");

                    if (height == 122 || height == 128)
                        height_pic = 128;

                    // Images larger than 400 x 300 are stretched to fit the 537 x 352 picture box;
                    // smaller ones are centred at actual size.
                    if (width_pic > 400 && height_pic > 300)
                        pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
                    else
                        pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;

                    // The first matching resolution wins. Each branch logs a size label and sets
                    // display_model_UC, display_model_SSD, both or neither; a code that is not set
                    // keeps its earlier value. An unlisted size is accepted only while Part is
                    // ticked. Otherwise it is reported, the UC code is set to 0 and Display is
                    // disabled.
                    if (width_pic == 184 && height_pic == 88)
                    {
                        textBox_massage.AppendText("0.97 inch\r\n");
                        display_model_UC = 0x90;
                    }
                    else if (width_pic == 128 && height_pic == 80)
                    {
                        textBox_massage.AppendText("1.02 inch\r\n");
                        display_model_UC = 0xa0;
                    }
                    else if ((width_pic == 152 && height_pic == 152) || (width_pic == 200 && height_pic == 200))
                    {
                        textBox_massage.AppendText("1.54 inch\r\n");
                        if (width_pic == 152 && height_pic == 152)
                            display_model_UC = 0xa1;
                        else if (width_pic == 200 && height_pic == 200)
                        {
                            display_model_SSD = 0xd1;
                            display_model_UC = 0xaa;
                        }
                    }
                    else if ((width_pic == 250 && height_pic == 128) || (width_pic == 212 && height_pic == 104))
                    {
                        // Here 212 x 104 sets a UC code, and 250 x 128 (which includes 250 x 122)
                        // sets an SSD code.
                        textBox_massage.AppendText("2.13 inch\r\n");
                        if (width_pic == 212 && height_pic == 104)
                            display_model_UC = 0xa2;
                        else if (width_pic == 250 && height_pic == 128)
                            display_model_SSD = 0xd2;
                        else
                        {
                            Button_send.Enabled = false;
                            display_model_UC = 0xa7;    //UltraChip新屏幕
                        }
                    }
                    else if (width_pic == 208 && height_pic == 112)
                    {
                        textBox_massage.AppendText("2.15 inch\r\n");
                        display_model_UC = 0xa3;
                    }

                    else if (width_pic == 296 && height_pic == 152)
                    {
                        textBox_massage.AppendText("2.6 inch\r\n");
                        display_model_UC = 0xa3;
                    }
                    else if (width_pic == 264 && height_pic == 176)
                    {
                        textBox_massage.AppendText("2.7 inch\r\n");
                        display_model_UC = 0xa4;
                    }
                    else if ((width_pic == 296 && height_pic == 128))
                    {
                        textBox_massage.AppendText("2.9 inch\r\n");
                        display_model_UC = 0xa5;
                        display_model_SSD = 0xd3;
                    }
                    else if (width_pic == 416 && height_pic == 240)
                    {
                        textBox_massage.AppendText("3.71 inch\r\n");
                        display_model_UC = 0xa6;
                    }
                    else if (width_pic == 320 && height_pic == 240)
                    {
                        textBox_massage.AppendText("3.1 inch\r\n");
                        display_model_UC = 0xa7;
                    }
                    else if ((width_pic == 384 && height_pic == 184))
                    {
                        textBox_massage.AppendText("3.5 inch\r\n");
                        display_model_SSD = 0xd6;
                    }
                    else if ((width_pic == 400 && height_pic == 300))
                    {
                        textBox_massage.AppendText("4.2 inch\r\n");
                        display_model_UC = 0xc1;
                        display_model_SSD = 0xd4;
                    }
                    else if (width_pic == 800 && height_pic == 272)
                    {
                        textBox_massage.AppendText("5.79 inch\r\n");
                        display_model_SSD = 0xd7;
                    }
                    else if ((width_pic == 648 && height_pic == 480))
                    {
                        textBox_massage.AppendText("5.83 inch\r\n");
                        display_model_UC = 0xc2;
                    }
                    else if ((width_pic == 640 && height_pic == 384))
                    {
                        textBox_massage.AppendText("7.5 inch\r\n");
                        display_model_UC = 0xc3;
                    }
                    else if ((width_pic == 800 && height_pic == 480))
                    {
                        textBox_massage.AppendText("7.5 inch/7.3 inch/4.26inch\r\n");
                        display_model_UC = 0xc4;
                    }
                    else if ((width_pic == 1360 && height_pic == 480))
                    {
                        textBox_massage.AppendText("10.85 inch\r\n");
                        display_model_UC = 0xc6;
                    }
                    else if ((width_pic == 1304 && height_pic == 984))
                    {
                        textBox_massage.AppendText("12.48 inch\r\n");
                        display_model_UC = 0xc5;
                    }
        
                    else if ((width_pic == 1304 && height_pic == 984))
                    {
                        textBox_massage.AppendText("12.48 inch\r\n");
                        display_model_UC = 0xc5;
                    }
                    else if ((width_pic == 960 && height_pic == 640))
                    {
                        textBox_massage.AppendText("10.2&11.6 inch\r\n");
                        display_model_SSD = 0xd5;
                    }
                    else if ((width_pic == 960 && height_pic == 680))
                    {
                        textBox_massage.AppendText("13.3 inch\r\n");
                        display_model_SSD = 0xd5;
                    }
                    else if ((width_pic == 600 && height_pic == 448))
                    {
                        textBox_massage.AppendText("5.65 inch\r\n");
                        display_model_UC = 0xc3;
                    }

                    else if ((width_pic == 800 && height_pic == 600) || (width_pic == 1024 && height_pic == 758) 
                        || (width_pic == 1448 && height_pic == 1072))
                    {
                        textBox_massage.AppendText("6.0 inch\r\n");
                        display_model_UC = 0xe0;
                    }
                    else if ((width_pic == 1872 && height_pic == 1404))
                    {
                        textBox_massage.AppendText("7.8 inch\r\n");
                        display_model_UC = 0xe1;
                    }
                    else if ((width_pic == 1200 && height_pic == 825))
                    {
                        textBox_massage.AppendText("9.7 inch\r\n");
                        display_model_UC = 0xe2;
                    }
                    else if ((width_pic == 1600 && height_pic == 1200) || (width_pic == 2200 && height_pic == 1650))
                    {
                        textBox_massage.AppendText("13.3 inch\r\n");
                        display_model_UC = 0xe3;
                    }
                    else if ((width_pic == 2560 && height_pic == 1440))
                    {
                        textBox_massage.AppendText("31.2 inch\r\n");
                        display_model_UC = 0xe4;
                    }
                    else if ((width_pic == 168 && height_pic == 168))
                    {
                        // These sizes only log a label and leave both model codes unchanged.
                        textBox_massage.AppendText("1.64 inch\r\n");
                     
                    }
                    else if ((width_pic == 296 && height_pic == 168))
                    {
                        textBox_massage.AppendText("2.36 inch\r\n");
                    }
                
                    else if ((width_pic == 512 && height_pic == 368))
                    {
                        textBox_massage.AppendText("4.37 inch\r\n");
                    }
                    else if ((width_pic == 1024 && height_pic == 576))
                    {
                        textBox_massage.AppendText("8.14 inch\r\n");
                    }
                    else if ((width_pic == 360 && height_pic == 184))
                    {
                        textBox_massage.AppendText("2.6H inch\r\n");
                        display_model_UC = 0xe1;
                    }
                    else if ((width_pic == 384 && height_pic == 168))
                    {
                        textBox_massage.AppendText("2.9H inch\r\n");
                    }

                    else if ((width_pic == 384 && height_pic == 180))
                    {
                        textBox_massage.AppendText("3.52 inch\r\n");
                    }
                    else if (checkBox_Part.Checked)
                    {
                        Button_send.Enabled = true;
                    }
                    else
                    {
                        // The white save button colour marks the error, though the save button
                        // itself stays enabled.
                        textBox_massage.AppendText("Resolution error!\r\n");
                        display_model_UC = 0x00;
                        Button_send.Enabled = false;
                        button_SavePicture.BackColor = Color.White;
                    }
                    textBox_massage.AppendText("- - - - - - - -\r\n");

                    // 使能按钮
                    button_180.Enabled = true;
                    // The editing buttons are enabled for every image that loads, whatever its
                    // resolution.
                    button_mirror.Enabled = true;
                    button_mirror2.Enabled = true;
                    button_reverse.Enabled = true;
                    button_256Gray.Enabled = true;
                    button_256to16Gray.Enabled = true;
                    button_256toBW.Enabled = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Starts the upload with the header only; the pixel data goes out from sp_DataReceived
        /// once the device answers.
        /// </summary>
        private void Button_send_Click(object sender, EventArgs e)
        {
            Shake_hands_data();
        }

        /// <summary>
        /// Builds and sends the 22-byte header. Bytes 0 to 2 are 0xaa 0x55 0xe1, byte 5 is 0xf1 for
        /// partial refresh or 0xf0 otherwise, byte 6 is the model code, and byte 7 is 1 for a red
        /// image. Bytes 8 to 11 hold width and height, high byte first. Byte 18 is the low byte of
        /// the sum of bytes 0 to 17, and bytes 19 to 21 are 0xff 0x0d 0x0a. Bytes 3, 4 and 12 to 17
        /// stay 0 because the buffer is zeroed after each send. sp must already be open.
        /// </summary>
        private void Shake_hands_data()
        {
            // Rescans for red so that byte 7 reflects the current picture box image; the result is
            // discarded.
            GetPictureDataRed(imageName);
            byte data_SUM = 0;
            sp.DiscardOutBuffer();

            data_Tx[0] = 0xaa;
            data_Tx[1] = 0x55;
            data_Tx[2] = 0xe1;
            // Example: a width of 800 gives 0x03 and 0x20 (3 * 256 + 32).
            data_Tx[8] = (byte)(width_pic / 256);
            data_Tx[9] = (byte)(width_pic % 256);
            data_Tx[10] = (byte)(height_pic / 256);
            data_Tx[11] = (byte)(height_pic % 256);

             if (checkBox_Part.Checked)
             {
                 data_Tx[5] = 0xf1;
             }
             else
                data_Tx[5] = 0xf0;
             
             // Only the codes listed below are copied; any other code, such as 0xa7 or 0xe0,
             // leaves byte 6 at 0. UC is checked first, and the choice follows the radio buttons,
             // not the device.
             if (UC_set == 1)
             {
                 if (display_model_UC == 0xa0)
                     data_Tx[6] = 0xa0;
                 else if (display_model_UC == 0xa1)
                     data_Tx[6] = 0xa1;
                 else if (display_model_UC == 0xaa)
                     data_Tx[6] = 0xaa;
                 else if (display_model_UC == 0xa2)
                     data_Tx[6] = 0xa2;
                 else if (display_model_UC == 0xa5)
                     data_Tx[6] = 0xa5;
                 else if (display_model_UC == 0xc1)
                     data_Tx[6] = 0xc1;
                 else if (display_model_UC == 0xc2)
                     data_Tx[6] = 0xc2;
                 else if (display_model_UC == 0xc3)
                     data_Tx[6] = 0xc3;
                 else if (display_model_UC == 0xc4)
                     data_Tx[6] = 0xc4;
                 else if (display_model_UC == 0xc5)
                     data_Tx[6] = 0xc5;
                 else if (display_model_UC == 0xa3)
                     data_Tx[6] = 0xa3;
                 else if (display_model_UC == 0xa4)
                     data_Tx[6] = 0xa4;
                 else if (display_model_UC == 0xa6)
                     data_Tx[6] = 0xa6;
             }
             else if (SSD_set == 1)
             {
                 if (display_model_SSD == 0xd1)
                     data_Tx[6] = 0xd1;
                 else if (display_model_SSD == 0xd2)
                     data_Tx[6] = 0xd2;
                 else if (display_model_SSD == 0xd3)
                     data_Tx[6] = 0xd3;
                 else if (display_model_SSD == 0xd4)
                     data_Tx[6] = 0xd4;
                 else if (display_model_SSD == 0xd5)
                     data_Tx[6] = 0xd5;
             }
             // The flag is cleared once it is recorded; Picture_data_send raises it again when it
             // packs the red plane.
             if (PictureDataRed_Flag)
             {
                 PictureDataRed_Flag = false;
                 data_Tx[7] = 0x1;
             }

            // Example: 212 x 104 on UC, full refresh, no red. The bytes aa 55 e1 00 00 f0 a2 00 00
            // d4 00 68 and six zeros sum to 1198, so byte 18 is 0xae.
            for (int i = 0; i < (USART_TX_LEN - 4); i++)
            {
                data_SUM += data_Tx[i];
            }
            data_Tx[USART_TX_LEN - 4] = data_SUM;
            data_Tx[USART_TX_LEN - 3] = 0xff;
            data_Tx[USART_TX_LEN - 2] = 0x0d;
            data_Tx[USART_TX_LEN - 1] = 0x0a;
            /*发送数据*/
            sp.Write(data_Tx, 0, USART_TX_LEN);
            // Zeroing keeps the fields this method does not write, including byte 7, at 0 for the
            // next header.
            for (int i = 0; i < USART_TX_LEN; i++)
            {
                data_Tx[i] = 0; 
            }
        }

        /// <summary>
        /// Sends the image after the handshake, on the UI thread. The packer pair follows the
        /// controller the device reported (IC_model) and must match the radio choice; otherwise a
        /// message is logged and nothing is sent. The black plane is followed by the red plane in
        /// bw. Data goes out in 4096-byte chunks, each followed by 0x0d 0x0a, with a 100 ms pause
        /// after each full chunk and progress written to the log.
        /// </summary>
        private void Picture_data_send()
        {
            data_CRC[0] = 0x0d;
            data_CRC[1] = 0x0a;
            byte[] bw = new byte[1000000];
            byte[] data = new byte[1000000];
            byte[] red = new byte[1000000];
            byte[] databuff = new byte[4096];
            int iBW = 0;


            if ((IC_model == 0xa1) && (UC_set == 1))
            {
                data = GetPictureData(imageName);
                red = GetPictureDataRed(imageName);
                TXD_EN = 1;
            }
            else if ((IC_model == 0xd1) && (SSD_set == 1))
             {
                data = GetPictureData_SSD(imageName);
                red = GetPictureDataRed_SSD(imageName);
                TXD_EN = 1;
             }
            else
            {
                textBox_massage.AppendText("------------------\r\n");
                textBox_massage.AppendText("Please choose the right model!!!\r\n");
                TXD_EN = 0;
            }
            if (TXD_EN == 1)
            {
                TXD_EN = 0;
                // Bytes per plane, using the padded height: 250 x 122 gives 250 * 128 / 8 = 4000.
                iBW = width_pic * height_pic / 8;
                for (int i5 = 0; i5 < iBW; i5++)
                    bw[i5] = data[i5];
                for (int i5 = 0; i5 < iBW; i5++)
                    bw[i5 + iBW] = red[i5];

                // Streaming happens only for images up to 416 x 300 or the listed larger sizes. A
                // 640 x 384 image with red matches none of these, so only the byte count is
                // logged.
                if ((width_pic <= 416 && height_pic <= 300) || (width_pic == 1304 && height_pic == 984)
                    || (width_pic == 960 && height_pic == 640) || (width_pic == 648 && height_pic == 480)
                    || (width_pic == 800 && height_pic == 480)
                    || (width_pic == 640 && height_pic == 384 && PictureDataRed_Flag == false)
                    )
                {
                    // Example for 400 x 300 without red: 15000 bytes make three full chunks, with
                    // progress 27, 54 and 81 percent, then a final chunk of 2712 bytes. With red,
                    // 30000 bytes from bw make seven full chunks and a remainder of 1328 bytes.
                    int iBWbuffer = iBW / 4096;
                    if (PictureDataRed_Flag == false)
                    {
                        for (int iB = 0; iB < iBWbuffer; iB++)
                        {
                            for (int i = 0; i < 4096; i++)
                                databuff[i] = data[4096 * iB + i];

                            sp.Write(databuff, 0, 4096);
                            for (int i = 0; i < 4096; i++)  //清空一下数据区备用
                                databuff[i] = 0;
                            sp.Write(data_CRC, 0, USART_CRC_LEN);
                            Thread.Sleep(100);  //延时等待发送完成
                            float ratio = (float)(4096 * (iB + 1)) / iBW;
                            int percent = (int)(ratio * 100);
                            textBox_massage.AppendText("Data complete:" + percent.ToString() + "%\r\n");
                        }

                        for (int i = 0; i < iBW % 4096; i++)
                            databuff[i] = data[4096 * iBWbuffer + i];
                        // When the size is an exact multiple of 4096, this writes zero bytes but
                        // still sends the trailer.
                        sp.Write(databuff, 0, iBW % 4096);

                        for (int i = 0; i < 4096; i++)  //清空一下数据区备用
                            databuff[i] = 0;
                        sp.Write(data_CRC, 0, USART_CRC_LEN);
                        textBox_massage.AppendText("Data complete:100%\r\n");
                    }
                    // Runs after the black-only branch. That branch does not set the flag, so at
                    // most one of the two sends.
                    if (PictureDataRed_Flag == true)
                    {
                        iBW *= 2;
                        iBWbuffer = iBW / 4096;
                        for (int iB = 0; iB < iBWbuffer; iB++)
                        {
                            for (int i = 0; i < 4096; i++)
                                databuff[i] = bw[4096 * iB + i];

                            sp.Write(databuff, 0, 4096);
                            for (int i = 0; i < 4096; i++)  //清空一下数据区备用
                                databuff[i] = 0;
                            sp.Write(data_CRC, 0, USART_CRC_LEN);
                            Thread.Sleep(100);  //延时等待发送完成
                            float ratio = (float)(4096 * (iB + 1)) / iBW;
                            int percent = (int)(ratio * 100);
                            textBox_massage.AppendText("Data complete:" + percent.ToString() + "%\r\n");
                        }

                        for (int i = 0; i < iBW % 4096; i++)
                            databuff[i] = bw[4096 * iBWbuffer + i];
                        sp.Write(databuff, 0, iBW % 4096);

                        for (int i = 0; i < 4096; i++)  //清空一下数据区备用
                            databuff[i] = 0;
                        sp.Write(data_CRC, 0, USART_CRC_LEN);
                        textBox_massage.AppendText("Data complete:100%\r\n");
                    }

                }
                // With red, the count covers both planes, since it was doubled above.
                textBox_massage.AppendText("Datas=" + iBW.ToString() + " Bytes\r\n");
            }
            for (int i = 0; i < iBW; i++)       //清空数组
            {
                bw[i] = 0;
            }
            for (int i = 0; i < 4096; i++)       //清空数组
            {
                databuff[i] = 0;
            }
            // Cleared here so the next header or save starts without a leftover red mark.
            PictureDataRed_Flag = false;
            sp.DiscardOutBuffer();
        }

        /// <summary>
        /// Writes the UC black plane as a comma-separated list of 0x-prefixed two-digit hex values.
        /// It appends the byte count and the list to save.txt in the program folder, then hands the
        /// list to button_SaveFile. Only the first width_pic * height_pic / 8 entries of save are
        /// filled and joined.
        /// </summary>
        private void Txt_save()
        {
            byte[] data = new byte[1000000];
            byte[] databuff = new byte[4096];

            data = GetPictureData(imageName);

            int datasize = width_pic * height_pic / 8;
            string ds = datasize.ToString();
            for (int i = 0; i < datasize; i++)
            {
                save[i] = "0x" + Convert.ToString(data[i], 16);
                // Convert.ToString(value, 16) gives one digit for values below 16, so those are
                // padded: 10 becomes 0x0a, while 0xff stays as built above.
                switch (Convert.ToString(data[i], 16))           //改为两个字符
                {
                    case "0": save[i] = "0x00"; break;
                    case "1": save[i] = "0x01"; break;
                    case "2": save[i] = "0x02"; break;
                    case "3": save[i] = "0x03"; break;
                    case "4": save[i] = "0x04"; break;
                    case "5": save[i] = "0x05"; break;
                    case "6": save[i] = "0x06"; break;
                    case "7": save[i] = "0x07"; break;
                    case "8": save[i] = "0x08"; break;
                    case "9": save[i] = "0x09"; break;
                    case "a": save[i] = "0x0a"; break;
                    case "b": save[i] = "0x0b"; break;
                    case "c": save[i] = "0x0c"; break;
                    case "d": save[i] = "0x0d"; break;
                    case "e": save[i] = "0x0e"; break;
                    case "f": save[i] = "0x0f"; break;
                }
            }
            string savetxt = string.Join(",", save, 0, datasize);
            File.AppendAllText(Application.StartupPath + "\\save.txt", "数据长度为：" + "\r\n");
            File.AppendAllText(Application.StartupPath + "\\save.txt", ds + "\r\n");
            File.AppendAllText(Application.StartupPath + "\\save.txt", savetxt + "\r\n");
            button_SaveFile(savetxt);
        }

        /// <summary>
        /// Asks for a target file and writes the list as a C array named picdata_ followed by the
        /// chosen file name with its extension; choosing logo.txt gives picdata_logo.txt.
        /// Cancelling writes nothing. The text is written in Encoding.Default.
        /// </summary>
        private void button_SaveFile(string savetxt)
        {
            saveFileDialog1.Filter = "文本文件(*.txt)|*.txt|All files(*.*)|*.*";
            saveFileDialog1.InitialDirectory = Application.StartupPath + "\\img\\1.bmp";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK) //OK:读取OK，说明你读取了一个文件; 不OK：说明你没读取内容，或读取一个空文件，
            {
                string picturename1 = saveFileDialog1.FileName.ToString();
                string picturename2 = picturename1.Substring(picturename1.LastIndexOf("\\") + 1);
                File.WriteAllText(saveFileDialog1.FileName, "const unsigned char picdata_" + picturename2 + "[]=" + "{" + "\r\n" + savetxt + "\r\n" + "};", Encoding.Default);
            }

        }

        private void timer_Now_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens Form2 without blocking this form; each click creates a new window.
        /// </summary>
        private void ToolStripMenuItem_Iphone_Click(object sender, EventArgs e)
        {
            Form2 form2 = new Form2();
            form2.Show();
        }

        /// <summary>
        /// Answering No cancels the close. Application.Exit from the tray menu also raises this
        /// event for the form, so it asks for the same confirmation.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)       //关闭窗体附属操作
        {
            if (MessageBox.Show("Are you sure you want to quit the system?", "Tips ", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                e.Cancel = true;
        }

        /// <summary>
        /// Restores the window only when it is minimized. It is wired both to the tray icon and to
        /// the icon's context menu.
        /// </summary>
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.Show();
                this.WindowState = FormWindowState.Normal;
            }
        }

        private void 托盘toolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// Fills the whole client area with a vertical blue-to-gold gradient. The brush is sized
        /// from ClientRectangle, so it follows the form's size.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Color bgleft = Color.Blue;
            Color bgright = Color.Gold;
            Brush b = new LinearGradientBrush(this.ClientRectangle, bgleft, bgright, 90f);
            g.FillRectangle(b, this.ClientRectangle);
        }

        /// <summary>
        /// Clears the log. When not connected it first rescans ports, which refreshes the combo
        /// box, but the port names the scan writes to the log are cleared along with everything
        /// else.
        /// </summary>
        private void button_reset_Click(object sender, EventArgs e)
        {
            if (isOpen == true && btnOpenCom.BackColor == Color.Green)
                textBox_massage.Text = "";
            else
            {
                Serial_port_detection();
                if (COMPort_No == false)
                    textBox_massage.Text = "";
                else
                    textBox_massage.Text = "";
            }
        }

        private void button_saveTxt_Click(object sender, EventArgs e)
        {
            Txt_save();
        }
        //旋转180°
        private void button_180_Click(object sender, EventArgs e)
        {
            // Odd click counts rotate the image 180 degrees in place; even counts apply
            // RotateNoneFlipNone, which leaves it as it is. Starting upright, click 1 turns it
            // over, click 2 changes nothing and click 3 turns it back. Putting image back into
            // pictureBox1 refreshes the display and drops any bitmap set by the gray conversions.
            btn_num++;
            if (btn_num % 2 == 1)
            {
                image.RotateFlip(RotateFlipType.Rotate180FlipNone);
            }
            else
            {
                image.RotateFlip(RotateFlipType.RotateNoneFlipNone);
            }
            pictureBox1.Image = image;
        }
        //水平镜像
        private void button_mirror_Click(object sender, EventArgs e)
        {
            // Same parity scheme as the rotate button, flipping left to right on odd clicks.
            btn_num1++;
            if (btn_num1 % 2 == 1)
            {
                image.RotateFlip(RotateFlipType.RotateNoneFlipX);
            }
            else
            {
                image.RotateFlip(RotateFlipType.RotateNoneFlipNone);
            }
            pictureBox1.Image = image;
        }

        //垂直镜像
        private void button_mirror2_Click(object sender, EventArgs e)
        {
            // Rotate180FlipX is the same as a top-to-bottom flip (RotateNoneFlipY).
            btn_num2++;
            if (btn_num2 % 2 == 1)
            {
                image.RotateFlip(RotateFlipType.Rotate180FlipX);
            }
            else
            {
                image.RotateFlip(RotateFlipType.RotateNoneFlipNone);
            }
            pictureBox1.Image = image;
        }

        //反色
        private void button_reverse_Click(object sender, EventArgs e)
        {
            // Get the bitmap.
            Bitmap bm = new Bitmap(pictureBox1.Image);

            // Replaces each channel with 255 minus its value, so (200, 30, 0) becomes (55, 225,
            // 255); FromArgb with three arguments makes the result fully opaque. The new bitmap
            // also becomes image, so later rotations and flips act on the inverted picture.
            for (int x = 0; x < bm.Width; x++)
            {
                for (int y = 0; y < bm.Height; y++)
                {
                    Color pixel = bm.GetPixel(x, y);
                    bm.SetPixel(x, y, Color.FromArgb(
                        255 - pixel.R,
                        255 - pixel.G,
                        255 - pixel.B));
                }
            }
            // Display the result.
            // (This is a Bitmap.)
            pictureBox1.Image = bm;
            image = bm;
        }

        /// <summary>
        /// Pads a one-digit hex string to two digits: "0x7" becomes "0x07". Any other string, such
        /// as "0x7f", comes back unchanged.
        /// </summary>
        public string DataToAll(string num)
        {
            switch (num)           //改为两个字符
            {
                case "0x0": num = "0x00"; break;
                case "0x1": num = "0x01"; break;
                case "0x2": num = "0x02"; break;
                case "0x3": num = "0x03"; break;
                case "0x4": num = "0x04"; break;
                case "0x5": num = "0x05"; break;
                case "0x6": num = "0x06"; break;
                case "0x7": num = "0x07"; break;
                case "0x8": num = "0x08"; break;
                case "0x9": num = "0x09"; break;
                case "0xa": num = "0x0a"; break;
                case "0xb": num = "0x0b"; break;
                case "0xc": num = "0x0c"; break;
                case "0xd": num = "0x0d"; break;
                case "0xe": num = "0x0e"; break;
                case "0xf": num = "0x0f"; break;
            }
            return num;
        }

        /// <summary>
        /// Packs the picture box image in the chosen depth, saves it as a C array, then opens the
        /// file in NotePad.exe. The depth comes from the gray check boxes, checked in the order 4,
        /// 16, 256, with 2-level as the default. The packer follows UC or SSD for 2 and 4 levels,
        /// while 16 and 256 levels each use one packer for both. ic is the byte count: width *
        /// height divided by 8, 4, 2 or 1, with 122 rows counted as 128.
        /// </summary>
        private void button_SavePicture_Click(object sender, EventArgs e)
        {
            byte[] data = new byte[100000000];
            byte[] red = new byte[100000000];
            string[] strings = new string[100000000];
            string[] strings1 = new string[100000000];
            Bitmap p = new Bitmap(pictureBox1.Image);
            int width = p.Width;                /*图像的宽度*/
            int height = p.Height;              /*图像的高度*/
            // Matches the padding the packers apply, so a 250 x 122 image gives ic = 4000 in
            // 2-level mode.
            if (height == 122 || height == 128)
                height = 128;
            int ic = 0;                         /*计算总数*/
            int jc = 0;                         /*计算总数*/
            int ii = 0;
            saveFileDialog1.InitialDirectory = Application.StartupPath + "\\img\\1.c";
            saveFileDialog1.Filter = "bitmap(*.c)|*.c";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.AddExtension = true;
            saveFileDialog1.Title = "请保存图片";  //保存窗体标题
            saveFileDialog1.FileName = "1";     /*默认文件名*/
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                string name = Path.GetFileNameWithoutExtension(saveFileDialog1.FileName);
                if (pictureBox1.Image == null)
                    return;
                if (checkBox_4Gray.Checked)
                {
                    Gray2_set = 0;
                    Gray4_set = 1;
                    Gray16_set = 0;
                    Gray256_set = 0;
                }
                else if (checkBox_16Gray.Checked)
                {
                    Gray2_set = 0;
                    Gray4_set = 0;
                    Gray16_set = 1;
                    Gray256_set = 0;
                }
                else if (checkBox_256Gray.Checked)
                {
                    Gray2_set = 0;
                    Gray4_set = 0;
                    Gray16_set = 0;
                    Gray256_set = 1;
                }
                else
                {
                    Gray2_set = 1;
                    Gray4_set = 0;
                    Gray16_set = 0;
                    Gray256_set = 0;
                }
                // For 2 levels the red packer also runs. It raises PictureDataRed_Flag, which
                // later decides whether a second array is written.
                if (UC_set == 1 && Gray2_set == 1)
                {
                    data = GetPictureData(imageName);
                    red = GetPictureDataRed(imageName);
                    ic = width * height / 8;
                }
                else if (SSD_set == 1 && Gray2_set == 1)
                {
                    data = GetPictureData_SSD(imageName);
                    red = GetPictureDataRed_SSD(imageName);
                    ic = width * height / 8;
                }
                else if (UC_set == 1 && Gray4_set == 1)
                {
                    data = GetPictureData_4Gray(imageName);
                    ic = width * height / 4;
                }
                else if (SSD_set == 1 && Gray4_set == 1)
                {
                    data = GetPictureData_SSD_4Gray(imageName);
                    ic = width * height / 4;
                }
                else if ((UC_set == 1 || SSD_set == 1) && Gray16_set == 1)
                {
                    data = GetPictureData_16Gray(imageName);
                    ic = width * height / 2;
                }
                else if ((UC_set == 1 || SSD_set == 1) && Gray256_set == 1)
                {
                    data = GetPictureData_256Gray(imageName);
                    ic = width * height / 1;
                }
                else 
                {
                    textBox_massage.AppendText("------------------\r\n");
                    textBox_massage.AppendText("Please choose the right model!!!\r\n");
                }

                // Builds the text as tokens: a value, then a comma, so ii advances twice per byte,
                // plus a line break when (ii / 2 + 1) is a multiple of 16. Each break shifts ii by
                // one, so lines alternate between 16 and 15 values: bytes 0 to 15, 16 to 30, 31 to
                // 46, 47 to 61. The last comma is kept, and the red tokens are built alongside
                // even when only the black ones are used.
                jc = 0;
                ii = 0;
                for (int ib = 0; ib < ic; ib++, ii++)
                {
                    strings[ii] = "0x" + Convert.ToString(data[ib], 16);
                    strings1[ii] = "0x" + Convert.ToString(red[ib], 16);
                    strings[ii] = DataToAll(strings[ii]);
                    strings1[ii] = DataToAll(strings1[ii]);
                    ii++;
                    strings[ii] = ",";
                    strings1[ii] = ",";
                    if ((ii / 2 + 1) % 16 == 0)
                    {
                        ii++;
                        strings[ii] = "\r\n";       //改为两个字符
                        strings1[ii] = "\r\n";       //改为两个字符
                    }
                }
                jc = ii;
                // ToUpper below also turns the prefix into 0X, giving values like 0X0A.
                string picname = string.Join("", strings, 0, jc);
                string picname1 = string.Join("", strings1, 0, jc);
                // Each array is named from the chosen file name without its extension and sized
                // with ic. With the default name 1, a 250 x 122 black-and-white image becomes
                // gImage_1[4000].
                if (checkBox_4Gray.Checked)
                {
                    File.WriteAllText(saveFileDialog1.FileName, "const unsigned char gImage_4G" + name + "[" + ic + "]=" + "{/*4-Gray picture*/" + "\r\n" + picname.ToUpper() + "\r\n" + "};", Encoding.ASCII);

                }
                else if (checkBox_16Gray.Checked)
                {
                    File.WriteAllText(saveFileDialog1.FileName, "const unsigned char gImage_16G" + name + "[" + ic + "]=" + "{/*16-Gray picture*/" + "\r\n" + picname.ToUpper() + "\r\n" + "};", Encoding.ASCII);

                }
                else if (checkBox_256Gray.Checked)
                {
                    File.WriteAllText(saveFileDialog1.FileName, "const unsigned char gImage_256G" + name + "[" + ic + "]=" + "{/*256-Gray picture*/"+ "\r\n" + picname.ToUpper() + "\r\n" + "};", Encoding.ASCII);        

                }
                else
                { 
                    // With red present, two arrays of ic bytes each are written, gImage_BW and
                    // gImage_RW, and the flag is reset here.
                    if (PictureDataRed_Flag)
                    {
                        PictureDataRed_Flag = false;

                        File.WriteAllText(saveFileDialog1.FileName, "const unsigned char gImage_BW" + name + "[" + ic + "]=" + "{/*black and white picture*/" + "\r\n" + picname.ToUpper() + "\r\n" + "};" + "\r\n\r\nconst unsigned char gImage_RW" + name + "[" + ic + "]=" + "{/*red and white picture*/" + "\r\n" + picname1.ToUpper() + "\r\n" + "};" + "\r\n", Encoding.ASCII);
                    }
                    else
                    {
                        File.WriteAllText(saveFileDialog1.FileName, "const unsigned char gImage_" + name + "[" + ic + "]=" + "{/*black and white picture*/" + "\r\n" + picname.ToUpper() + "\r\n" + "};" + "\r\n", Encoding.ASCII);
                    }
                }

                // Opens the saved file in NotePad.exe, quoting the path so that names with spaces
                // work.
                Process.Start("NotePad.exe", "\"" + saveFileDialog1.FileName + "\"");

            }

        }
        /// <summary>
        /// Reduces the picture to pure black and white in three passes and leaves the result only
        /// in pictureBox1 (image is untouched). Pass one replaces each pixel with its channel
        /// average. Pass two walks column by column, compares each pixel and its right neighbour
        /// with 127, and pushes the error onto three neighbours. Pass three sets every pixel above
        /// 127 to white and the rest to black, and that bitmap is what the packers then read.
        /// </summary>
        private void button_256toBW_Click(object sender, EventArgs e)       /*256阶灰度转BW方式1*/
        {
            Bitmap bitmap = new Bitmap(pictureBox1.Image);      /*半色调化图片*/
            int width = bitmap.Width;                //像素宽度
            int height = bitmap.Height;              //像素高度  

            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    Color pixel = bitmap.GetPixel(x, y);
                    int miu = (pixel.R + pixel.G + pixel.B) / 3;
                    bitmap.SetPixel(x, y, Color.FromArgb(miu, miu, miu));
                }
            }

            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    Color pixel = bitmap.GetPixel(x, y);
                    // In the last column, the neighbour is column 0 of the same row.
                    int x1 = 0;
                    if ((x + 1) < width)
                        x1 = x + 1;
                    Color pixel1 = bitmap.GetPixel(x1, y);
                    const int min = 0;
                    int max = 255;
                    int t = 0x7f;       //阈值
                    int mi = 0;
                    int mian1 = (pixel.R + pixel.G + pixel.B) / 3;
                    int mian2 = (pixel1.R + pixel1.G + pixel1.B) / 3;
                    // The pixel is set and an error taken only when both pixels fall on the same
                    // side: the average minus 255 for white, the average itself for black. When
                    // they disagree, mi stays 0 and nothing moves. Example: averages 100 and 90
                    // set the pixel black with an error of 100.
                    if (mian1 > t && mian2 > t)
                    {
                        bitmap.SetPixel(x, y, Color.White);
                        mi = mian1 - max;
                    }
                    else if (!(mian1 > t) && !(mian2 > t))
                    {
                        bitmap.SetPixel(x, y, Color.Black);
                        mi = mian1 - min;
                    }

                    // The error shares are 3/8 down, 3/8 right and 2/8 diagonally, with integer
                    // division. Continuing the example, a pixel of 50 below becomes 87 and one of
                    // 200 to the right becomes 237. A diagonal 240 would become 265, which is out
                    // of range, so it is left as it was. For a white error such as -55, each 3/8
                    // share is -20.
                    if ((y + 1) < height)
                    {
                        Color pixel2 = bitmap.GetPixel(x, y + 1);
                        int miu = pixel2.R + mi * 3 / 8;
                        if (miu >= 0 && miu <= 255)
                            bitmap.SetPixel(x, y + 1, Color.FromArgb(miu, miu, miu));
                    }

                    if ((x + 1) < width)
                    {
                        Color pixel3 = bitmap.GetPixel(x + 1, y);
                        int miu = pixel3.R + mi * 3 / 8;
                        if (miu >= 0 && miu <= 255)
                            bitmap.SetPixel(x + 1, y, Color.FromArgb(miu, miu, miu));
                    }

                    if (((y + 1) < height) && ((x + 1) < width))
                    {
                        Color pixel3 = bitmap.GetPixel(x + 1, y + 1);
                        int miu = pixel3.R + mi * 2 / 8;
                        if (miu >= 0 && miu <= 255)
                            bitmap.SetPixel(x + 1, y + 1, Color.FromArgb(miu, miu, miu));
                    }
                }
            }
            // Final threshold: an average of 128 or more becomes white, 127 or less becomes black.
            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    Color pixel = bitmap.GetPixel(x, y);
                    int t = 0x7f;       //阈值
                    int mian1 = (pixel.R + pixel.G + pixel.B) / 3;
                    if (mian1 > t)
                    {
                        bitmap.SetPixel(x, y, Color.White);
                    }
                    else if (!(mian1 > t))
                    {
                        bitmap.SetPixel(x, y, Color.Black);
                    }
                }
            }
            pictureBox1.Image = bitmap;
        }

        /// <summary>
        /// Quantises the picture to 16 gray levels without spreading error, leaving the result only
        /// in pictureBox1. After the channels are averaged, each pixel and its right neighbour
        /// (column 0 for the last column) are put into bands of 16. When both share a band the
        /// pixel gets that band's level; otherwise it keeps its averaged gray.
        /// </summary>
        private void button_256to16Gray_Click(object sender, EventArgs e)
        {
            Bitmap bitmap = new Bitmap(pictureBox1.Image);      /*半色调化图片*/
            int width = bitmap.Width;                //像素宽度
            int height = bitmap.Height;              //像素高度  

            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    Color pixel = bitmap.GetPixel(x, y);
                    int miu = (pixel.R + pixel.G + pixel.B) / 3;
                    bitmap.SetPixel(x, y, Color.FromArgb(miu, miu, miu));
                }
            }

            for (int x = 0; x < width; x++)
            {
                for (int y = 0; y < height; y++)
                {
                    Color pixel = bitmap.GetPixel(x, y);
                    int x1 = 0;
                    if ((x + 1) < width)
                        x1 = x + 1;
                    Color pixel1 = bitmap.GetPixel(x1, y);
                    int min = 0; int nm1 = 0x0f;
                    int nm2 = 0x1f; int nm3 = 0x2f;
                    int nm4 = 0x3f; int nm5 = 0x4f;
                    int nm6 = 0x5f; int nm7 = 0x6f;
                    int max = 0x7f; int nm8 = 0x8f;
                    int nm9 = 0x9f; int nma = 0xaf;
                    int nmb = 0xbf; int nmc = 0xcf;
                    int nmd = 0xdf;
                    int nmf = 0xff;
                    // Band n runs from 16n to 16n + 15. The levels are 0, 0x0f, 0x1f and so on up
                    // to 0x6f for bands 0 to 7, 0x7f for band 8, 0x8f for band 9, up to 0xdf for
                    // band 14, and white for band 15. Example: averages 130 and 135 are both in
                    // band 8 and become 0x7f; 20 and 40 are in different bands, so 20 stays.
                    int nm1_1 = (pixel.R + pixel.G + pixel.B) / 3 / 0x10;
                    int nm2_1 = (pixel1.R + pixel1.G + pixel1.B) / 3 / 0x10;

                    int miuu = 0; /*0*/
                    if (nm1_1 == 0x00 && nm2_1 == 0x00)       /*0*/
                    {
                        miuu = min;
                        bitmap.SetPixel(x, y, Color.Black);
                    }
                    else if (nm1_1 == 0x01 && nm2_1 == 0x01)       //01
                    {
                        miuu = nm1;
                        bitmap.SetPixel(x, y, Color.FromArgb(miuu, miuu, miuu));
                    }
                    else if (nm1_1 == 0x02 && nm2_1 == 0x02)
                    {
                        miuu = nm2;
                        bitmap.SetPixel(x, y, Color.FromArgb(miuu, miuu, miuu));
                    }
                    else if (nm1_1 == 0x03 && nm2_1 == 0x03)
                    {
                        miuu = nm3;
                        bitmap.SetPixel(x, y, Color.FromArgb(miuu, miuu, miuu));
                    }
                    else if (nm1_1 == 0x04 && nm2_1 == 0x04)
                    {
                        miuu = nm4;
                        bitmap.SetPixel(x, y, Color.FromArgb(miuu, miuu, miuu));
                    }
                    else if (nm1_1 == 0x05 && nm2_1 == 0x05)
                    {
                        miuu = nm5;
                        bitmap.SetPixel(x, y, Color.FromArgb(miuu, miuu, miuu));
                    }
                    else if (nm1_1 == 0x06 && nm2_1 == 0x06)
                    {
                        miuu = nm6;
                        bitmap.SetPixel(x, y, Color.FromArgb(miuu, miuu, miuu));
                    }
                    else if (nm1_1 == 0x07 && nm2_1 == 0x07)
                    {
                        miuu = nm7;
                        bitmap.SetPixel(x, y, Color.FromArgb(miuu, miuu, miuu));
                    }
                    else if (nm1_1 == 0x08 && nm2_1 == 0x08)
                    {
                        miuu = max;
                        bitmap.SetPixel(x, y, Color.FromArgb(miuu, miuu, miuu));
                    }
                    else if (nm1_1 == 0x09 && nm2_1 == 0x09)
                    {
                        miuu = nm8;
                        bitmap.SetPixel(x, y, Color.FromArgb(miuu, miuu, miuu));
                    }
                    else if (nm1_1 == 0x0a && nm2_1 == 0x0a)
                    {
                        miuu = nm9;
                        bitmap.SetPixel(x, y, Color.FromArgb(miuu, miuu, miuu));
                    }
                    else if (nm1_1 == 0x0b && nm2_1 == 0x0b)
                    {
                        miuu = nma;
                        bitmap.SetPixel(x, y, Color.FromArgb(miuu, miuu, miuu));
                    }
                    else if (nm1_1 == 0x0c && nm2_1 == 0x0c)
                    {
                        miuu = nmb;
                        bitmap.SetPixel(x, y, Color.FromArgb(miuu, miuu, miuu));
                    }
                    else if (nm1_1 == 0x0d && nm2_1 == 0x0d)
                    {
                        miuu = nmc;
                        bitmap.SetPixel(x, y, Color.FromArgb(miuu, miuu, miuu));
                    }
                    else if (nm1_1 == 0x0e && nm2_1 == 0x0e)
                    {
                        miuu = nmd;
                        bitmap.SetPixel(x, y, Color.FromArgb(miuu, miuu, miuu));
                    }
                    else if (nm1_1 == 0x0f && nm2_1 == 0x0f)
                    {
                        miuu = nmf;
                        bitmap.SetPixel(x, y, Color.White);
                    }
                }
            }
            pictureBox1.Image = bitmap;
        }

        /// <summary>
        /// Records the choice from the clicked radio button's text and saves it in the application
        /// settings as "1" or "2", which Form1_Load reads back at the next start. Both radio
        /// buttons share this handler.
        /// </summary>
        private void radio_Click(object sender, EventArgs e)
        {
            radio_text = ((RadioButton)sender).Text;
            if (radio_text == "UC")
            {
                UC_set = 1;
                SSD_set = 0;
                label1.Text = "Now is UC";

                MyApp.Default.Setting_IC_mode = "1";
       
                MyApp.Default.Save();
            }
            else if (radio_text == "SSD")
            {
                UC_set = 0;
                SSD_set = 1;
                label1.Text = "Now is SSD";

                MyApp.Default.Setting_IC_mode = "2";

                MyApp.Default.Save();
            }
        }

        /// <summary>
        /// Only logs; the box is read directly when an image is opened and when the header is
        /// built.
        /// </summary>
        private void checkBox_Part_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_Part.Checked)
                textBox_massage.AppendText("Partial Refresh On\r\n");
            else
                textBox_massage.AppendText("Partial Refresh Off\r\n");
        }

        /// <summary>
        /// The three gray boxes act as one choice: ticking one unticks the others, and each box
        /// that was ticked logs its own Off message through its handler. With no box ticked, saving
        /// produces 2-level output.
        /// </summary>
        private void checkBox_4Gray_CheckedChanged(object sender, EventArgs e)      //4阶灰度
        {
            if (checkBox_4Gray.Checked)
            {
                checkBox_16Gray.Checked = false;
                checkBox_256Gray.Checked = false;
                textBox_massage.AppendText("4-Gray On\r\n");
            }
            else
                textBox_massage.AppendText("4-Gray Off\r\n");
        }

        private void checkBox_16Gray_CheckedChanged(object sender, EventArgs e)     //16阶灰度
        {
            if (checkBox_16Gray.Checked)
            {
                checkBox_4Gray.Checked = false;
                checkBox_256Gray.Checked = false;
                textBox_massage.AppendText("16-Gray On\r\n");
            }
            else
                textBox_massage.AppendText("16-Gray Off\r\n");
        }

        private void checkBox_256Gray_CheckedChanged(object sender, EventArgs e)    //256阶灰度
        {
            if (checkBox_256Gray.Checked)
            {
                checkBox_4Gray.Checked = false;
                checkBox_16Gray.Checked = false;
                textBox_massage.AppendText("256-Gray On\r\n");
            }
            else
                textBox_massage.AppendText("256-Gray Off\r\n");
        }

        /// <summary>
        /// Same as ToolStripMenuItem_Iphone_Click: a new, non-blocking Form2 on each click.
        /// </summary>
        private void button_about_Click(object sender, EventArgs e)
        {
            Form2 form2 = new Form2();
            form2.Show();
        }
    }
}
