/*
 * Reads a radio's settings and channel data over the serial port into MainForm's tables, or writes
 * those tables to it, as the constructor flag chooses. DataReceived gathers reply bytes, and the
 * 10 ms timer hands a frame to recieveDataHandle once the line has been quiet for three ticks.
 * recieveDataHandle checks the reply, moves cmdType, cmdPart1 and cmdPart2 on to the next block
 * and calls sendDataHandle. The timer resends an unanswered request once, then aborts. A read
 * stores each block frame in listByte and decodes them in updateDataInit at the end. programFlag
 * marks a transfer and must be cleared before Close, since FormClosing cancels while it is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.IO.Ports;                  //添加串行端口命名空间
using System.Windows.Forms;

namespace ClientProgrammingSoftwave
{
    public partial class ProgramForm : Form
    {
        /// <summary>
        /// Ticks of the 10 ms timer a frame must stay quiet before it counts as complete: 3 ticks
        /// is about 30 ms with no new bytes.
        /// </summary>
        const int RX_DATA_DELAY_TIME_CNT_SIZE = 3;
        /// <summary>
        /// Ticks to wait for a reply before the timer resends or gives up: 100 ticks at 10 ms is
        /// about one second.
        /// </summary>
        const int TX_DATA_DELAY_TIME_CNT_SIZE = 100;
        /// <summary>
        /// Retry budget per request. The first timeout drops it from 2 to 1 and resends; the second
        /// drops it to 0 and aborts. A silent radio therefore fails after about two seconds.
        /// </summary>
        const int TX_DATA_REPEAT_CNT_SIZE = 2;
        /// <summary>
        /// Largest frame kept in RxDataBuff; DataReceived drops a chunk that would push the frame
        /// past this size.
        /// </summary>
        const int RX_DATA_BUFF_SIZE = 400;
        /// <summary>
        /// Size of the scratch buffer sendDataHandle builds each request in; only its first dataLen
        /// bytes are sent.
        /// </summary>
        const int TX_DATA_BUFF_SIZE = 400;

        /// <summary>
        /// Counts down once per tick while waiting for a reply; reaching zero triggers a resend or
        /// an abort, depending on txDataRepeatCnt.
        /// </summary>
        int txDataDelayTimeCnt = 0;
        int txDataRepeatCnt = 0;
        /// <summary>
        /// Set to RX_DATA_DELAY_TIME_CNT_SIZE by every chunk DataReceived stores and counted down
        /// by the timer. Zero means the current frame is finished and the next chunk starts a new
        /// one.
        /// </summary>
        int rxDataDelayTimeCnt = 0;
        /// <summary>
        /// Number of bytes of the current frame in RxDataBuff; reset by DataReceived when a chunk
        /// arrives after the quiet window has run out.
        /// </summary>
        int rxDataCnt = 0;
        byte[] RxDataBuff = new byte[RX_DATA_BUFF_SIZE];

        /// <summary>
        /// True for a write, false for a read. It is set once in the constructor and used by
        /// recieveDataHandle to choose between command 0x04 (send blocks) and 0x03 (request
        /// blocks).
        /// </summary>
        bool programState;
        /// <summary>
        /// True from a successful port open until the transfer ends or aborts. The timer only works
        /// while it is set, and FormClosing refuses to close while it is set.
        /// </summary>
        bool programFlag;

        /// <summary>
        /// The request sendDataHandle will build. cmdType picks the command. For 0x03 and 0x04,
        /// cmdPart1 0 selects a settings block named by cmdPart2 (0x00, 0x10 or 0x60), and cmdPart1
        /// 1 selects a channel block with cmdPart2 = channel × 16.
        /// </summary>
        byte cmdType;
        byte cmdPart1;
        byte cmdPart2;

        /// <summary>
        /// Copies of every verified 0x03 reply frame, header included, so findUpdateData can locate
        /// a block by bytes 2 to 4. It is cleared at the start of a transfer and on every path that
        /// ends one.
        /// </summary>
        List<byte[]> listByte = new List<byte[]>();//写频数据缓冲
        /// <summary>
        /// Bytes 3 to 7 of the radio's handshake reply. Only a write uses them, echoing them back
        /// in settings block 0x00; the last byte is the frequency range number.
        /// </summary>
        byte[] deviceInfo = new byte[5];

        /// <summary>
        /// Passing true makes the dialog write the tables to the radio and false makes it read
        /// them; the same flag picks the window and button captions.
        /// </summary>
        public ProgramForm(bool value)
        {
            InitializeComponent();

            programState = value;
            if (programState)
            {
                this.Text = "写频";
                button_Program.Text = "写频";
            }
            else
            {
                this.Text = "读频";
                button_Program.Text = "读频";
            }
            button_Cancel.Text = "取消";
        }

        /// <summary>
        /// 窗体加载时处理事情
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProgramForm_Load(object sender, EventArgs e)
        {
            //设置定时器中断间隔
            timer1.Interval = 10;//间隔定为10ms
            //开启定时器
            timer1.Start();
            //浏览条最大值
            progressBar1.Maximum = 18;
        }

        /// <summary>
        /// 定时器到达定时时间时处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // All transfer timing lives here, so nothing below runs until the Program button has
            // opened the port and set programFlag.
            if (programFlag == true)
            {
                // Runs the 3-tick quiet countdown; the tick that brings it to zero hands the bytes
                // gathered so far to recieveDataHandle as one frame.
                if (rxDataDelayTimeCnt > 0)//接收延时
                {
                    rxDataDelayTimeCnt--;
                    if (rxDataDelayTimeCnt == 0)
                    {
                        // recieveDataHandle shows dialogs and changes controls, so it must run on
                        // the UI thread; Invoke runs it there synchronously before this tick goes
                        // on to the send countdown.
                        this.Invoke(new Action(() =>//在主线程上执行操作
                        {
                            recieveDataHandle(RxDataBuff, rxDataCnt);
                        }));
                    }
                }

                // Reply timeout. Every send reloads this counter, so it only reaches zero when no
                // usable reply came within about a second.
                if (txDataDelayTimeCnt > 0)//发送延时
                {
                    txDataDelayTimeCnt--;
                    if (txDataDelayTimeCnt == 0)
                    {
                        // A zero repeat count means retries are switched off, as during the
                        // password dialogs, and the expired timeout is ignored.
                        if (txDataRepeatCnt > 0)
                        {
                            txDataRepeatCnt--;
                            if (txDataRepeatCnt == 0)
                            {
                                // Second timeout. Clearing programFlag first lets the Close below,
                                // or a later one, pass FormClosing.
                                programFlag = false;

                                listByte.Clear();
                                SerialPortCloseHandle();

                                // OK re-enables the buttons so the user can check the cable and
                                // try again; Cancel closes the dialog.
                                if (MessageBox.Show("读写异常，检查连线是否正确或对讲机电源是否打开！", "提示信息", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                                {
                                    button_Program.Enabled = true;
                                    button_Cancel.Enabled = true;
                                }
                                else
                                {
                                    this.Close();
                                }
                            }
                            else
                            {
                                // First timeout: the same request is rebuilt from the unchanged
                                // cmd fields and sent again with a fresh one-second wait.
                                sendDataHandle();
                                txDataDelayTimeCnt = TX_DATA_DELAY_TIME_CNT_SIZE;
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 点击写频时处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Program_Click(object sender, EventArgs e)
        {
            // A port name of "无" is refused here, so Open is never tried on it.
            if (MainForm.comPort == "无")
            {
                MessageBox.Show("端口不存在,请重新配置通信端口！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // The port is closed first because SerialPort does not allow PortName to change
                // while the port is open; this also resets a port left open by an earlier attempt.
                serialPort1.Close();
                serialPort1.PortName = MainForm.comPort;
                try
                {
                    // If Open throws, for example because another program holds the port, the
                    // catch shows the message. The buttons stay enabled because nothing after Open
                    // has run.
                    serialPort1.Open();
                    button_Program.Enabled = false;
                    button_Cancel.Enabled = false;
                    // Setting programFlag starts the timer's countdowns and blocks closing until
                    // the transfer ends.
                    programFlag = true;
                    listByte.Clear();
                    // One-second reply timeout and one resend for the handshake, the same budget
                    // recieveDataHandle gives every later request.
                    txDataDelayTimeCnt = TX_DATA_DELAY_TIME_CNT_SIZE;
                    txDataRepeatCnt = TX_DATA_REPEAT_CNT_SIZE;
                    // Command 0x01 is the handshake; its reply tells recieveDataHandle the
                    // frequency range and whether a password step is needed.
                    cmdType = 1;
                    cmdPart1 = 0;
                    cmdPart2 = 0;
                    sendDataHandle();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// 点击取消时处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Closing is cancelled during a transfer so the port and the command sequence are not
        /// abandoned halfway. Every path in recieveDataHandle and the timer that ends a transfer
        /// clears programFlag before calling Close.
        /// </summary>
        private void ProgramForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (programFlag == true)
            {
                e.Cancel = true;
            }
            else
                SerialPortCloseHandle();
        }

        /// <summary>
        /// 串口接收数组缓冲区处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // SerialPort raises this on a worker thread, in chunks of any size, so one reply frame
            // may arrive over several calls; the timer decides when a frame is complete.
            int dataCnt = serialPort1.BytesToRead;

            if (dataCnt <= 0)
            {
                return;
            }

            // A zero quiet counter means the last frame was already handed on, so this chunk
            // begins a new frame; otherwise it is appended to the one being gathered.
            if (rxDataDelayTimeCnt == 0)
            {
                rxDataCnt = 0;
            }

            // The bytes are read out of the port even when they are then dropped, so they do not
            // stay queued for the next event.
            byte[] dataBuff = new byte[dataCnt];
            serialPort1.Read(dataBuff, 0, dataCnt);

            // A chunk that would overflow RxDataBuff is dropped whole, and the quiet counter is
            // not reloaded, so the frame already gathered is processed as it stands.
            if ((rxDataCnt + dataCnt) > RX_DATA_BUFF_SIZE)
            {
                return;
            }

            for (int i = 0; i < dataCnt; i++)
            {
                RxDataBuff[rxDataCnt++] = dataBuff[i];
            }
            // Each stored chunk restarts the 3-tick quiet window. Chunks arriving 20 ms apart keep
            // extending it and end up as one frame.
            rxDataDelayTimeCnt = RX_DATA_DELAY_TIME_CNT_SIZE;
        }

        /// <summary>
        /// Decodes one complete reply frame ('L', 'T', a reply type byte, then type-specific data)
        /// and moves the command state on. Paths that end the transfer return early. Every other
        /// path, including a bad checksum, a short block or an unknown type, falls through to the
        /// resend at the end.
        /// </summary>
        private void recieveDataHandle(byte[] buf, int len)
        {
            // Frames that are too short or lack the prefix return without resending, so the
            // pending timeout and retry count still decide what happens next.
            if (len < 3)
            {
                return;
            }
            if (buf[0] != 'L' || buf[1] != 'T')
            {
                return;
            }
            switch (buf[2])
            {
                case 0x01:
                    // The handshake reply needs 20 bytes: data in bytes 3 to 18 and their checksum
                    // in byte 19.
                    if (len >= 20)
                    {
                        if (Checksum(buf, 3, 16) == buf[19])
                        {
                            deviceInfo[0] = buf[3];
                            deviceInfo[1] = buf[4];
                            deviceInfo[2] = buf[5];
                            deviceInfo[3] = buf[6];
                            deviceInfo[4] = buf[7];
                            if (programState == true)
                            {
                                // The radio reports a 1-based range in byte 7 while the table
                                // holds a 0-based index, so byte 7 of 3 matches only
                                // FreqRangeIndex 2. A mismatch ends the write before any block is
                                // sent.
                                if (buf[7] > 0 && Convert.ToByte(MainForm.dtDeviceInfo.Rows[0]["FreqRangeIndex"]) == buf[7] - 1)
                                {
                                    // A nonzero byte 8 means the radio wants the program password,
                                    // so command 0x02 comes first; otherwise the transfer goes
                                    // straight to its block commands.
                                    if (buf[8] > 0)
                                    {
                                        cmdType = 0x02;
                                        cmdPart1 = 0;
                                        cmdPart2 = 0;
                                    }
                                    else
                                    {
                                        cmdType = 0x04;
                                        cmdPart1 = 0;
                                        cmdPart2 = 0;
                                    }
                                }
                                else
                                {
                                    programFlag = false;

                                    listByte.Clear();
                                    SerialPortCloseHandle();

                                    MessageBox.Show("频率范围不匹配!", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    this.Close();
                                    return;
                                }
                            }
                            else
                            {
                                // A read accepts range numbers 1 to 4, the same range
                                // updateDataInit checks before storing the index.
                                if (buf[7] > 0 && buf[7] < 5)
                                {
                                    if (buf[8] > 0)
                                    {
                                        cmdType = 0x02;
                                        cmdPart1 = 0;
                                        cmdPart2 = 0;
                                    }
                                    else
                                    {
                                        cmdType = 0x03;
                                        cmdPart1 = 0;
                                        cmdPart2 = 0;
                                    }
                                }
                                else
                                {
                                    programFlag = false;
                                    listByte.Clear();
                                    SerialPortCloseHandle();

                                    MessageBox.Show("频率范围不匹配!", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);

                                    this.Close();
                                    return;
                                }
                            }
                            // Marks the handshake as the first step; the common code at the end
                            // adds one more unless the next request is the password.
                            progressBar1.Value = 1;
                        }
                    }
                    break;
                case 0x02:
                    if (len >= 4)
                    {
                        // Byte 3 of 0x0f means the password was accepted, so the transfer moves to
                        // block requests for a read or block sends for a write. Any value other
                        // than 0x0f or 0xf0 resends the current request.
                        if (buf[3] == 0x0f)
                        {
                            if (programState == true)
                            {
                                cmdType = 0x04;
                                cmdPart1 = 0;
                                cmdPart2 = 0;
                            }
                            else
                            {
                                cmdType = 0x03;
                                cmdPart1 = 0;
                                cmdPart2 = 0;
                            }
                        }
                        else if (buf[3] == 0xf0)
                        {
                            // Zeroing both counters stops the timer from resending or aborting
                            // while the user is answering the dialogs.
                            txDataDelayTimeCnt = 0;
                            txDataRepeatCnt = 0;
                            if (MessageBox.Show("密码错误！", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information) == DialogResult.OK)
                            {
                                InputPasswordForm iDialog = new InputPasswordForm();
                                if (iDialog.ShowDialog() == DialogResult.OK)
                                {
                                    iDialog.Dispose();
                                    // The password request is resent, rebuilt by sendDataHandle
                                    // from the ProgramPassword cell of the device table.
                                    cmdType = 0x02;
                                    cmdPart1 = 0;
                                    cmdPart2 = 0;
                                }
                                else
                                {
                                    iDialog.Dispose();
                                    // Declining the password dialog ends the transfer without a
                                    // message.
                                    programFlag = false;
                                    listByte.Clear();
                                    SerialPortCloseHandle();
                                    this.Close();
                                    return;
                                }
                            }
                            else
                            {
                                programFlag = false;
                                listByte.Clear();
                                SerialPortCloseHandle();
                                this.Close();
                                return;
                            }
                        }
                    }
                    break;
                case 0x03:
                    if (len >= 22)
                    {
                        // A block reply needs 22 bytes: cmd part bytes at 3 and 4, 16 data bytes
                        // at 5 to 20 and their checksum at 21. A frame that fails the check is not
                        // stored, and the same block is asked for again.
                        if (Checksum(buf, 5, 16) == buf[21])
                        {
                            // RxDataBuff is overwritten by the next frame, so a copy is stored; it
                            // keeps the header bytes findUpdateData matches on.
                            byte[] dataBuf = new byte[len];
                            Array.Copy(buf, 0, dataBuf, 0, len);
                            listByte.Add(dataBuf);

                            cmdType = 0x03;
                            // Read order is settings block (0, 0x00), then (0, 0x60), then channel
                            // blocks (1, 0x00) to (1, 0xF0), then command 0x05. A settings reply
                            // at any other cmdPart2 ends the transfer.
                            if (cmdPart1 == 0)
                            {
                                if (cmdPart2 == 0)
                                {
                                    cmdPart2 = 0x60;
                                }
                                else if (cmdPart2 == 0x60)
                                {
                                    cmdPart1 = 1;
                                    cmdPart2 = 0;
                                }
                                else
                                {
                                    programFlag = false;
                                    listByte.Clear();
                                    SerialPortCloseHandle();

                                    this.Close();
                                    return;
                                }
                            }
                            else if (cmdPart1 == 1)
                            {
                                if (cmdPart2 == 0xf0)
                                {
                                    cmdType = 0x05;
                                    cmdPart1 = 0;
                                    cmdPart2 = 0;
                                }
                                else
                                {
                                    // Next channel block, for example 0x30 to 0x40; the reply to
                                    // 0xF0, the 16th block, moves on to 0x05.
                                    cmdPart2 += 0x10;
                                }
                            }
                        }
                    }
                    break;
                case 0x04:
                    if (len >= 4)
                    {
                        // Byte 3 of 0x0f confirms the block just sent; any other value resends it
                        // unchanged.
                        if (buf[3] == 0x0f)
                        {
                            cmdType = 0x04;
                            if (cmdPart1 == 0)
                            {
                                if (cmdPart2 == 0)
                                {
                                    // The 0x10 block carrying the new password is sent only when
                                    // ChangePasswordEn is set; otherwise the write skips from
                                    // block 0x00 to 0x60.
                                    if (Convert.ToBoolean(MainForm.dtDeviceInfo.Rows[0]["ChangePasswordEn"]))
                                    {
                                        cmdPart2 = 0x10;
                                    }
                                    else
                                    {
                                        cmdPart2 = 0x60;
                                    }
                                }
                                else if (cmdPart2 == 0x10)
                                {
                                    cmdPart2 = 0x60;
                                }
                                else if (cmdPart2 == 0x60)
                                {
                                    cmdPart1 = 1;
                                    cmdPart2 = 0;
                                }
                                else
                                {
                                    programFlag = false;
                                    listByte.Clear();
                                    SerialPortCloseHandle();

                                    this.Close();
                                    return;
                                }
                            }
                            else if (cmdPart1 == 1)
                            {
                                // Once the 16th channel block (0xF0) is acknowledged, command 0x06
                                // finishes the write.
                                if (cmdPart2 == 0xf0)
                                {
                                    cmdType = 0x06;
                                    cmdPart1 = 0;
                                    cmdPart2 = 0;
                                }
                                else
                                {
                                    cmdPart2 += 0x10;
                                }
                            }
                        }
                    }
                    break;
                case 0x05:
                    if (len >= 3)
                    {
                        // End of a read: programFlag and the port are released first, then every
                        // stored block is decoded into the tables.
                        programFlag = false;
                        SerialPortCloseHandle();
                        // False means the stored blocks held an unusable channel count or
                        // frequency range, and the success message is skipped.
                        if (updateDataInit())
                        {
                            listByte.Clear();
                            MessageBox.Show("读频成功!", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }
                        else
                        {
                            listByte.Clear();
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }
                        return;
                    }
                    break;
                case 0x06:
                    if (len >= 3)
                    {
                        // End of a write: transfer state is released before the one-second pause
                        // and the success message.
                        programFlag = false;
                        listByte.Clear();
                        SerialPortCloseHandle();
                        // Delay keeps pumping window messages during the pause, so the dialog
                        // stays responsive.
                        Delay(1);
                        MessageBox.Show("写频成功!", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.Close();
                        return;
                    }
                    break;
                default:
                    break;
            }
            // Reached after every reply that did not end the transfer. The current request goes
            // out with a fresh timeout and retry count, unchanged when the reply did not advance
            // the state.
            txDataDelayTimeCnt = TX_DATA_DELAY_TIME_CNT_SIZE;
            txDataRepeatCnt = TX_DATA_REPEAT_CNT_SIZE;
            sendDataHandle();
            if (progressBar1.Value < progressBar1.Maximum)
            {
                // Password attempts do not advance the bar, so repeated password prompts cannot
                // fill it; the Maximum check keeps Value in range.
                if (cmdType != 0x02)
                {
                    progressBar1.Value += 1;
                }
            }
        }

        /// <summary>
        /// 数据发送处理
        /// </summary>
        private void sendDataHandle()
        {
            // A fresh zeroed buffer is built on each call, so any byte a command leaves unset goes
            // out as zero. Every request begins 'L', 'T', 0x32, cmdType, cmdPart1, cmdPart2, and
            // dataLen decides how much of it is sent.
            byte[] dataBuff = new byte[TX_DATA_BUFF_SIZE];
            int dataLen = 0;

            dataBuff[0] = (byte)'L';
            dataBuff[1] = (byte)'T';
            dataBuff[2] = 0x32;
            dataBuff[3] = cmdType;
            dataBuff[4] = cmdPart1;
            dataBuff[5] = cmdPart2;

            switch (cmdType)
            {
                case 0x01:  //呼叫对讲机
                    // The handshake is just the 4-byte header, without cmdPart1 and cmdPart2.
                    dataLen = 4;
                    break;
                case 0x02:  //密码验证
                    // 21 bytes: the 16-byte password, zero-padded, overwrites bytes 4 to 19 where
                    // cmdPart1 and cmdPart2 would be, and byte 20 is its checksum.
                    dataLen = 21;
                    stringToByteArray(Convert.ToString(MainForm.dtDeviceInfo.Rows[0]["ProgramPassword"]), dataBuff, 4, 16);
                    dataBuff[20] = Checksum(dataBuff, 4, 16);
                    break;
                case 0x03:  //接收命令(接收信道数据或基本设置数据)
                    // A block request is the 6-byte header; cmdPart1 and cmdPart2 name the block
                    // wanted.
                    dataLen = 6;
                    break;
                case 0x04:  //发送命令(发送信道数据或基本设置数据)
                    // 23 bytes: the 6-byte header, 16 data bytes at 6 to 21 and their checksum at
                    // 22. An unknown cmdPart1 or cmdPart2 returns before anything is sent.
                    dataLen = 23;
                    if (cmdPart1 == 0)
                    {
                        switch (cmdPart2)
                        {
                            case 0x00:
                                // Bytes 6 to 10 carry the handshake's device bytes in the places
                                // updateDataInit reads the type code and frequency range from, so
                                // the block reads back consistently.
                                dataBuff[6] = deviceInfo[0];
                                dataBuff[7] = deviceInfo[1];
                                dataBuff[8] = deviceInfo[2];
                                dataBuff[9] = deviceInfo[3];
                                dataBuff[10] = deviceInfo[4];
                                if (Convert.ToBoolean(MainForm.dtDeviceInfo.Rows[0]["ChangePasswordEn"]))
                                {
                                    dataBuff[11] = 0x01;
                                }
                                else
                                {
                                    dataBuff[11] = 0x00;
                                }
                                dataBuff[12] = 0x00;
                                dataBuff[13] = 0x00;
                                dataBuff[14] = 0x00;
                                dataBuff[15] = 0x00;
                                dataBuff[16] = 0x00;
                                dataBuff[17] = 0x00;

                                //扫描扫描平行表
                                ushort scanList = 0xffff;
                                // Starts from all ones and clears bit j for each channel marked
                                // ScanAdd. For example, marking channels 0 and 2 gives 0xFFFA,
                                // sent as 0xFF, 0xFA.
                                for (int j = 0; j < MainForm.channelNum; j++)
                                {
                                    if (Convert.ToBoolean(MainForm.listChannelInfo[0].Rows[j]["ScanAdd"]))
                                    {
                                        scanList = (ushort)(scanList ^ (1 << j));
                                    }
                                }
                                dataBuff[18] = (byte)(scanList >> 8);
                                dataBuff[19] = (byte)scanList;

                                //干板扫描平行表
                                scanList = 0xffff;
                                // Clears the low channelNum bits. For example, 8 channels give
                                // 0xFF00, which updateDataInit counts back as 8 channels.
                                for (int j = 0; j < MainForm.channelNum; j++)
                                {
                                    scanList = (ushort)(scanList ^ (1 << j));
                                }
                                dataBuff[20] = (byte)(scanList >> 8);
                                dataBuff[21] = (byte)scanList;

                                break;
                            case 0x10:
                                stringToByteArray(Convert.ToString(MainForm.dtDeviceInfo.Rows[0]["ChangePassword"]), dataBuff, 6, 16);
                                break;
                            case 0x60:
                                // Settings block 0x60. Each table value must fit in a byte, or
                                // Convert.ToByte throws OverflowException.
                                dataBuff[6] = Convert.ToByte(MainForm.dtBaseConfigInfo.Rows[0]["PowerOnCH"]);
                                dataBuff[7] = Convert.ToByte(MainForm.dtBaseConfigInfo.Rows[0]["NoiseLevel"]);
                                dataBuff[8] = Convert.ToByte(MainForm.dtBaseConfigInfo.Rows[0]["TOT"]);
                                dataBuff[9] = Convert.ToByte(MainForm.dtBaseConfigInfo.Rows[0]["TOT_AgainPress"]);
                                dataBuff[10] = Convert.ToByte(MainForm.dtBaseConfigInfo.Rows[0]["TOT_Reset"]);
                                dataBuff[11] = 0x00;
                                dataBuff[12] = Convert.ToByte(MainForm.dtBaseConfigInfo.Rows[0]["VoxLevel"]);
                                dataBuff[13] = Convert.ToByte(MainForm.dtBaseConfigInfo.Rows[0]["VoxDelayTime"]);
                                dataBuff[14] = Convert.ToByte(MainForm.dtBaseConfigInfo.Rows[0]["SavePowerMode"]);
                                dataBuff[15] = Convert.ToByte(MainForm.dtBaseConfigInfo.Rows[0]["FirstScanCH"]);
                                // Five switches are packed into byte 16 from bit 7 down. With only
                                // OpenAlertTone and SoundMuteEn on, the byte is 0x80 | 0x08 =
                                // 0x88.
                                int temp = 0;
                                if (Convert.ToByte(MainForm.dtBaseConfigInfo.Rows[0]["OpenAlertTone"]) > 0)
                                    temp |= 0x80;
                                if (Convert.ToByte(MainForm.dtBaseConfigInfo.Rows[0]["KeyAlertTone"]) > 0)
                                    temp |= 0x40;
                                if (Convert.ToByte(MainForm.dtBaseConfigInfo.Rows[0]["Voicebroadcast"]) > 0)
                                    temp |= 0x20;
                                if (Convert.ToByte(MainForm.dtBaseConfigInfo.Rows[0]["LanguageSet"]) > 0)
                                    temp |= 0x10;
                                if (Convert.ToBoolean(MainForm.dtBaseConfigInfo.Rows[0]["SoundMuteEn"]))
                                    temp |= 0x08;
                                dataBuff[16] = (byte)temp;
                                dataBuff[17] = Convert.ToByte(MainForm.dtBaseConfigInfo.Rows[0]["ScanTxCH"]);
                                dataBuff[18] = Convert.ToByte(MainForm.dtBaseConfigInfo.Rows[0]["DoubleWaitCH"]);
                                dataBuff[19] = Convert.ToByte(MainForm.dtBaseConfigInfo.Rows[0]["PF1_Press"]);
                                // Table values above 3 are shifted up by one, so device value 4 is
                                // never sent: 3 stays 3, and 4 becomes 5. updateDataInit undoes
                                // this by shifting values above 4 back down.
                                if (dataBuff[19] > 3)
                                {
                                    dataBuff[19] += 1;
                                }
                                // The PF2 fields skip device value 3 the same way: 2 stays 2, and
                                // 3 becomes 4. updateDataInit shifts values above 3 back down.
                                dataBuff[20] = Convert.ToByte(MainForm.dtBaseConfigInfo.Rows[0]["PF2_LongPress"]);
                                if (dataBuff[20] > 2)
                                {
                                    dataBuff[20] += 1;
                                }
                                dataBuff[21] = Convert.ToByte(MainForm.dtBaseConfigInfo.Rows[0]["PF2_ShortPress"]);
                                if (dataBuff[21] > 2)
                                {
                                    dataBuff[21] += 1;
                                }
                                break;
                            default:
                                return;
                        }
                    }
                    else if (cmdPart1 == 1)
                    {
                        // The channel block number comes from cmdPart2, so 0x30 gives 3. Slots at
                        // or above channelNum are filled with 0xFF.
                        int index = cmdPart2 / 16;
                        if (index < MainForm.channelNum)
                        {
                            double ff = Convert.ToDouble(MainForm.listChannelInfo[0].Rows[index]["RxFreq"]);
                            // The frequency is taken in MHz and sent as whole Hz, big-endian. For
                            // example, 438.5 becomes 438500000 (0x1A22FAA0). Digits below 1 Hz are
                            // rounded.
                            int temp = (int)Math.Round(ff * 1e6);
                            dataBuff[6] = (byte)(temp >> 24);
                            dataBuff[7] = (byte)(temp >> 16);
                            dataBuff[8] = (byte)(temp >> 8);
                            dataBuff[9] = (byte)temp;
                            ff = Convert.ToDouble(MainForm.listChannelInfo[0].Rows[index]["TxFreq"]);
                            temp = (int)Math.Round(ff * 1e6);
                            dataBuff[10] = (byte)(temp >> 24);
                            dataBuff[11] = (byte)(temp >> 16);
                            dataBuff[12] = (byte)(temp >> 8);
                            dataBuff[13] = (byte)temp;
                            temp = 0;
                            // Channel byte 14 packs PowerLevel into bit 7, TxLimit into bits 6-5
                            // and BandWidth into bits 4-3. Values 1, 2 and 1 give 0x80 | 0x40 |
                            // 0x08 = 0xC8.
                            temp |= Convert.ToInt32(MainForm.listChannelInfo[0].Rows[index]["PowerLevel"]) << 7;
                            temp |= Convert.ToInt32(MainForm.listChannelInfo[0].Rows[index]["TxLimit"]) << 5;
                            temp |= Convert.ToInt32(MainForm.listChannelInfo[0].Rows[index]["BandWidth"]) << 3;
                            dataBuff[14] = (byte)temp;
                            // Byte 15 is cleared here and then built up by OR: receive tone type
                            // in bits 7-6, transmit tone type in bits 5-4, and the SubEncrypt
                            // flags in bits 0 and 1.
                            dataBuff[15] = 0;
                            dataBuff[16] = 0;
                            dataBuff[17] = 0;
                            dataBuff[18] = 0;
                            dataBuff[19] = 0;
                            temp = Convert.ToInt32(MainForm.listChannelInfo[0].Rows[index]["RxSubType"]);
                            // Receive subtype 0 sends 0xFFFF as the tone, and 1 sends the CTCSS
                            // value. Subtypes 2 and 3 both send the DCS code and differ only in
                            // the type bits.
                            switch (temp)
                            {
                                case 0:
                                    dataBuff[15] |= 0x00;
                                    dataBuff[16] = 0xff;
                                    dataBuff[17] = 0xff;
                                    break;
                                case 1:
                                    dataBuff[15] |= 0x40;
                                    double ctcss = Convert.ToDouble(MainForm.listChannelInfo[0].Rows[index]["Rx_CTCSS"]);
                                    // CTCSS is sent in tenths and truncated, not rounded: 88.5
                                    // becomes 885, sent as 0x03, 0x75.
                                    temp = (int)(ctcss * 10);
                                    dataBuff[16] = (byte)(temp >> 8);
                                    dataBuff[17] = (byte)temp;
                                    break;
                                case 2:
                                    dataBuff[15] |= 0x80;
                                    // The DCS text is read as an octal number: "023" becomes 19,
                                    // sent as 0x00, 0x13. A digit 8 or 9 makes Convert throw
                                    // FormatException.
                                    temp = Convert.ToInt32(Convert.ToString(MainForm.listChannelInfo[0].Rows[index]["Rx_DCS"]), 8);
                                    dataBuff[16] = (byte)(temp >> 8);
                                    dataBuff[17] = (byte)temp;
                                    break;
                                case 3:
                                    dataBuff[15] |= 0xc0;
                                    temp = Convert.ToInt32(Convert.ToString(MainForm.listChannelInfo[0].Rows[index]["Rx_DCS"]), 8);
                                    dataBuff[16] = (byte)(temp >> 8);
                                    dataBuff[17] = (byte)temp;
                                    break;
                                default:
                                    break;
                            }
                            temp = Convert.ToInt32(MainForm.listChannelInfo[0].Rows[index]["TxSubType"]);
                            // The transmit tone uses the same encoding, in bits 5-4 of byte 15 and
                            // bytes 18 and 19.
                            switch (temp)
                            {
                                case 0:
                                    dataBuff[15] |= 0x00;
                                    dataBuff[18] = 0xff;
                                    dataBuff[19] = 0xff;
                                    break;
                                case 1:
                                    dataBuff[15] |= 0x10;
                                    double ctcss = Convert.ToDouble(MainForm.listChannelInfo[0].Rows[index]["Tx_CTCSS"]);
                                    temp = (int)(ctcss * 10);
                                    dataBuff[18] = (byte)(temp >> 8);
                                    dataBuff[19] = (byte)temp;
                                    break;
                                case 2:
                                    dataBuff[15] |= 0x20;
                                    temp = Convert.ToInt32(Convert.ToString(MainForm.listChannelInfo[0].Rows[index]["Tx_DCS"]), 8);
                                    dataBuff[18] = (byte)(temp >> 8);
                                    dataBuff[19] = (byte)temp;
                                    break;
                                case 3:
                                    dataBuff[15] |= 0x30;
                                    temp = Convert.ToInt32(Convert.ToString(MainForm.listChannelInfo[0].Rows[index]["Tx_DCS"]), 8);
                                    dataBuff[18] = (byte)(temp >> 8);
                                    dataBuff[19] = (byte)temp;
                                    break;
                                default:
                                    break;
                            }
                            if (Convert.ToBoolean(MainForm.listChannelInfo[0].Rows[index]["SubEncrypt1"]))
                            {
                                dataBuff[15] |= 0x01;
                            }
                            if (Convert.ToBoolean(MainForm.listChannelInfo[0].Rows[index]["SubEncrypt2"]))
                            {
                                dataBuff[15] |= 0x02;
                            }
                            dataBuff[20] = 0;
                            dataBuff[21] = 0;
                        }
                        else
                        {
                            // An unused channel slot is sent as sixteen 0xFF bytes.
                            dataBuff[6] = 0xff;
                            dataBuff[7] = 0xff;
                            dataBuff[8] = 0xff;
                            dataBuff[9] = 0xff;
                            dataBuff[10] = 0xff;
                            dataBuff[11] = 0xff;
                            dataBuff[12] = 0xff;
                            dataBuff[13] = 0xff;
                            dataBuff[14] = 0xff;
                            dataBuff[15] = 0xff;
                            dataBuff[16] = 0xff;
                            dataBuff[17] = 0xff;
                            dataBuff[18] = 0xff;
                            dataBuff[19] = 0xff;
                            dataBuff[20] = 0xff;
                            dataBuff[21] = 0xff;
                        }
                    }
                    else
                    {
                        return;
                    }
                    // The checksum covers only the 16 data bytes, not the header.
                    dataBuff[22] = Checksum(dataBuff, 6, 16);
                    break;
                case 0x05:
                    dataLen = 4;
                    break;
                case 0x06:
                    dataLen = 4;
                    break;
                default:
                    break;
            }
            // With the port closed nothing is sent, but the timeout still runs and will resend or
            // abort.
            if (serialPort1.IsOpen == true)
            {
                serialPort1.Write(dataBuff, 0, dataLen);
            }
            else
            {
                MessageBox.Show("串口未打开!", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Decodes the blocks stored in listByte into MainForm's tables after a read. Stored frames
        /// hold the reply type at 2, cmdPart1 and cmdPart2 at 3 and 4, and data from 5, one byte
        /// earlier than in a sent block, so sent byte n appears as stored byte n − 1. Both validity
        /// checks run before any table is changed, so false leaves the tables untouched.
        /// </summary>
        private bool updateDataInit()
        {
            int index = findUpdateData(0x03, 0, 0);
            int channelNum = 0;

            //找到设置信道的数量
            ushort channelMask = listByte[index][19];
            // The channel mask is frame bytes 19..20, high byte first. Channels are counted from
            // bit 0 up to the first set bit. For example, 0xFF00 gives 8 and 0xFFF8 gives 3.
            channelMask = (ushort)((channelMask << 8) + listByte[index][20]);
            for (int i = 0; i < 16; i++)
            {
                if ((channelMask & (1 << i)) == 0)
                {
                    channelNum++;
                }
                else
                {
                    break;
                }
            }
            // A mask of 0xFFFF has bit 0 set and gives a count of 0, which is rejected.
            if (channelNum == 0 || channelNum > 16)
            {
                return false;
            }
            //判断频率范围
            if (listByte[index][9] < 1 || listByte[index][9] > 4)
            {
                return false;
            }
            // Channel count and frequency range are committed here. The range is stored
            // zero-based, so device range 1 becomes index 0.
            MainForm.channelNum = channelNum;
            MainForm.dtDeviceInfo.Rows[0]["FreqRangeIndex"] = listByte[index][9] - 1;//设置串口设备信息表频率范围数据
            //找对讲机型号序号
            int deviceTypeIndex = 0;
            // The type code is the first four data bytes, cut at the first zero byte and decoded
            // as GBK.
            string strDeviceType = byteArrayToString(listByte[index], 5, 4);
            // With no matching code, deviceTypeIndex stays 0, so the first entry of DEVICE_TYPE is
            // used.
            for (int i = 0; i < MainForm.DEVICE_TYPE_CODE.Length; i++)
            {
                if (string.Equals(strDeviceType, MainForm.DEVICE_TYPE_CODE[i]))
                {
                    deviceTypeIndex = i;
                    break;
                }
            }
            // This relies on DEVICE_TYPE_CODE and DEVICE_TYPE having the same order, so one index
            // works in both.
            MainForm.dtDeviceInfo.Rows[0]["DeviceType"] = MainForm.DEVICE_TYPE[deviceTypeIndex];//设置串口设备信息表对讲机类型数据

            // The scan mask is frame bytes 17..18. A cleared bit marks the channel as ScanAdd.
            ushort scanList = (ushort)((listByte[index][17] << 8) + listByte[index][18]);//扫描扫描平行表

            //更新基本数据
            index = findUpdateData(0x03, 0, 0x60);
            // Settings block 0x60 is mapped field by field in the order sendDataHandle writes it.
            MainForm.dtBaseConfigInfo.Rows[0]["PowerOnCH"] = listByte[index][5];
            MainForm.dtBaseConfigInfo.Rows[0]["NoiseLevel"] = listByte[index][6];
            MainForm.dtBaseConfigInfo.Rows[0]["TOT"] = listByte[index][7];
            MainForm.dtBaseConfigInfo.Rows[0]["TOT_AgainPress"] = listByte[index][8];
            MainForm.dtBaseConfigInfo.Rows[0]["TOT_Reset"] = listByte[index][9];
            MainForm.dtBaseConfigInfo.Rows[0]["TOT_Alert"] = listByte[index][10];
            MainForm.dtBaseConfigInfo.Rows[0]["VoxLevel"] = listByte[index][11];
            MainForm.dtBaseConfigInfo.Rows[0]["VoxDelayTime"] = listByte[index][12];
            MainForm.dtBaseConfigInfo.Rows[0]["SavePowerMode"] = listByte[index][13];
            MainForm.dtBaseConfigInfo.Rows[0]["FirstScanCH"] = listByte[index][14];
            // The switch byte is split back into 0 or 1 values, from bit 7 for OpenAlertTone down
            // to bit 3 for SoundMuteEn.
            MainForm.dtBaseConfigInfo.Rows[0]["OpenAlertTone"] = (listByte[index][15] & 0x80) >> 7;
            MainForm.dtBaseConfigInfo.Rows[0]["KeyAlertTone"] = (listByte[index][15] & 0x40) >> 6;
            MainForm.dtBaseConfigInfo.Rows[0]["Voicebroadcast"] = (listByte[index][15] & 0x20) >> 5;
            MainForm.dtBaseConfigInfo.Rows[0]["LanguageSet"] = (listByte[index][15] & 0x10) >> 4;
            MainForm.dtBaseConfigInfo.Rows[0]["SoundMuteEn"] = (listByte[index][15] & 0x08) >> 3;
            MainForm.dtBaseConfigInfo.Rows[0]["ScanTxCH"] = listByte[index][16];
            MainForm.dtBaseConfigInfo.Rows[0]["DoubleWaitCH"] = listByte[index][17];
            // Reverses the shift sendDataHandle applies: PF1 device values above 4 drop by one, so
            // 5 becomes 4. The stored frame is changed in place.
            if (listByte[index][18] > 4)
            {
                listByte[index][18] -= 1;
            }
            MainForm.dtBaseConfigInfo.Rows[0]["PF1_Press"] = listByte[index][18];
            // PF2 values above 3 drop by one, so 4 becomes 3, the reverse of the write side.
            if (listByte[index][19] > 3)
            {
                listByte[index][19] -= 1;
            }
            MainForm.dtBaseConfigInfo.Rows[0]["PF2_LongPress"] = listByte[index][19];
            if (listByte[index][20] > 3)
            {
                listByte[index][20] -= 1;
            }
            MainForm.dtBaseConfigInfo.Rows[0]["PF2_ShortPress"] = listByte[index][20];

            //更新信道数据
            MainForm.listChannelInfo[0].Clear();
            // One row per channel, rebuilt from scratch after Clear, so row i is the row just
            // added.
            for (byte i = 0; i < MainForm.channelNum; i++)
            {
                // Channel i's block is the one requested with cmdPart1 1 and cmdPart2 = i × 16.
                index = findUpdateData(0x03, 1, (byte)(i * 16));
                DataRow row = MainForm.listChannelInfo[0].NewRow();
                MainForm.listChannelInfo[0].Rows.Add(row);

                MainForm.listChannelInfo[0].Rows[i]["ChannelName"] = "信道" + (i + 1);//信道名称
                //扫描扫描平行表
                if ((scanList & (1 << i)) == 0)
                {
                    MainForm.listChannelInfo[0].Rows[i]["ScanAdd"] = true;
                }
                else
                {
                    MainForm.listChannelInfo[0].Rows[i]["ScanAdd"] = false;
                }

                // Four big-endian bytes give the frequency in Hz, shown in MHz with five decimals:
                // 438500000 becomes "438.50000".
                int temp = (listByte[index][5] << 24) | (listByte[index][6] << 16) | (listByte[index][7] << 8) | listByte[index][8];
                double ff = temp / 1e6;
                MainForm.listChannelInfo[0].Rows[i]["RxFreq"] = string.Format("{0:F5}", ff);//接收频率
                temp = (listByte[index][9] << 24) | (listByte[index][10] << 16) | (listByte[index][11] << 8) | listByte[index][12];
                ff = temp / 1e6;
                MainForm.listChannelInfo[0].Rows[i]["TxFreq"] = string.Format("{0:F5}", ff);//发送频率
                // The masks match the bits sendDataHandle packs into the channel byte, so 0xC8
                // gives PowerLevel 1, TxLimit 2 and BandWidth 1.
                MainForm.listChannelInfo[0].Rows[i]["PowerLevel"] = (listByte[index][13] & 0x80) >> 7;
                MainForm.listChannelInfo[0].Rows[i]["TxLimit"] = (listByte[index][13] & 0x60) >> 5;
                MainForm.listChannelInfo[0].Rows[i]["BandWidth"] = (listByte[index][13] & 0x18) >> 3;
                // Tone types come from bits 7-6 and 5-4 of the next byte, and the encrypt flags
                // from bits 0 and 1.
                MainForm.listChannelInfo[0].Rows[i]["RxSubType"] = (listByte[index][14] & 0xc0) >> 6;
                MainForm.listChannelInfo[0].Rows[i]["TxSubType"] = (listByte[index][14] & 0x30) >> 4;
                if ((listByte[index][14] & 0x01) > 0)
                {
                    MainForm.listChannelInfo[0].Rows[i]["SubEncrypt1"] = true;
                }
                else
                {
                    MainForm.listChannelInfo[0].Rows[i]["SubEncrypt1"] = false;
                }
                if ((listByte[index][14] & 0x02) > 0)
                {
                    MainForm.listChannelInfo[0].Rows[i]["SubEncrypt2"] = true;
                }
                else
                {
                    MainForm.listChannelInfo[0].Rows[i]["SubEncrypt2"] = false;
                }

                // The tone field is read for every subtype; whichever of Rx_CTCSS and Rx_DCS the
                // subtype does not use is set to a fixed default string.
                temp = (listByte[index][15] << 8) | listByte[index][16];
                switch (Convert.ToInt32(MainForm.listChannelInfo[0].Rows[i]["RxSubType"]))
                {
                    case 0:
                        MainForm.listChannelInfo[0].Rows[i]["Rx_CTCSS"] = "63.0";
                        MainForm.listChannelInfo[0].Rows[i]["Rx_DCS"] = "017";
                        break;
                    case 1:
                        // Tenths back to text: 885 becomes "88.5".
                        MainForm.listChannelInfo[0].Rows[i]["Rx_CTCSS"] = string.Format("{0:F1}", temp / 10.0);//Rx_CTCSS
                        MainForm.listChannelInfo[0].Rows[i]["Rx_DCS"] = "017";
                        break;
                    case 2:
                        MainForm.listChannelInfo[0].Rows[i]["Rx_CTCSS"] = "63.0";
                        // The code is turned into its octal digits and shown as a 3-digit string:
                        // 19 becomes "23", then 23, then "023".
                        temp = Convert.ToInt32(Convert.ToString(temp, 8));
                        MainForm.listChannelInfo[0].Rows[i]["Rx_DCS"] = string.Format("{0:D3}", temp);//Rx_DCS
                        break;
                    case 3:
                        MainForm.listChannelInfo[0].Rows[i]["Rx_CTCSS"] = "63.0";
                        temp = Convert.ToInt32(Convert.ToString(temp, 8));
                        MainForm.listChannelInfo[0].Rows[i]["Rx_DCS"] = string.Format("{0:D3}", temp);//Rx_DCS
                        break;
                    default:
                        MainForm.listChannelInfo[0].Rows[i]["Rx_CTCSS"] = "63.0";
                        MainForm.listChannelInfo[0].Rows[i]["Rx_DCS"] = "017";
                        break;
                }

                // Transmit tone bytes, decoded the same way as the receive tone above.
                temp = (listByte[index][17] << 8) | listByte[index][18];
                switch (Convert.ToInt32(MainForm.listChannelInfo[0].Rows[i]["TxSubType"]))
                {
                    case 0:
                        MainForm.listChannelInfo[0].Rows[i]["Tx_CTCSS"] = "63.0";
                        MainForm.listChannelInfo[0].Rows[i]["Tx_DCS"] = "017";
                        break;
                    case 1:
                        MainForm.listChannelInfo[0].Rows[i]["Tx_CTCSS"] = string.Format("{0:F1}", temp / 10.0);//Tx_CTCSS
                        MainForm.listChannelInfo[0].Rows[i]["Tx_DCS"] = "017";
                        break;
                    case 2:
                        MainForm.listChannelInfo[0].Rows[i]["Tx_CTCSS"] = "63.0";
                        temp = Convert.ToInt32(Convert.ToString(temp, 8));
                        MainForm.listChannelInfo[0].Rows[i]["Tx_DCS"] = string.Format("{0:D3}", temp);//Tx_DCS
                        break;
                    case 3:
                        MainForm.listChannelInfo[0].Rows[i]["Tx_CTCSS"] = "63.0";
                        temp = Convert.ToInt32(Convert.ToString(temp, 8));
                        MainForm.listChannelInfo[0].Rows[i]["Tx_DCS"] = string.Format("{0:D3}", temp);//Tx_DCS
                        break;
                    default:
                        MainForm.listChannelInfo[0].Rows[i]["Tx_CTCSS"] = "63.0";
                        MainForm.listChannelInfo[0].Rows[i]["Tx_DCS"] = "017";
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Linear search for the first stored frame whose bytes 2, 3 and 4 equal type, part1 and
        /// part2. With no match, the loop runs to the end and the returned index equals
        /// listByte.Count.
        /// </summary>
        private int findUpdateData(byte type, byte part1, byte part2)
        {
            int index;
            for (index = 0; index < listByte.Count; index++)
            {
                if ((listByte[index][2] == type) && (listByte[index][3] == part1) && (listByte[index][4] == part2))
                {
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Adds the bytes ptr[start] to ptr[start + len − 1] and keeps the low 8 bits. For example,
        /// 0x80 + 0x90 = 0x110, which gives 0x10.
        /// </summary>
        private byte Checksum(byte[] ptr, int start, int len)
        {
            uint sum = 0;
            for (int i = start; i < len + start; i++)
            {
                sum += ptr[i];
            }
            return (byte)sum;
        }

        /// <summary>
        /// Encodes src as GBK into dest from destIndex and zero-fills the rest of the len-byte
        /// field. For example, "1234" with len 16 writes four characters and twelve zeros. An
        /// encoding of len bytes or more is written without padding.
        /// </summary>
        private void stringToByteArray(string src, byte[] dest, int destIndex, int len)
        {
            byte[] temp = Encoding.GetEncoding("GBK").GetBytes(src);
            Array.Copy(temp, 0, dest, destIndex, temp.Length);
            if (len - temp.Length <= 0)
            {
                return;
            }
            for (int i = 0; i < (len - temp.Length); i++)
            {
                dest[i + destIndex + temp.Length] = 0;
            }
        }

        /// <summary>
        /// Decodes at most len bytes from srcIndex as GBK, stopping at the first zero. For example,
        /// 'A', 'B', 0, 'C' with len 4 gives "AB".
        /// </summary>
        private string byteArrayToString(byte[] src, int srcIndex, int len)
        {
            int i;
            for (i = 0; i < len; i++)
            {
                if (src[i + srcIndex] == 0)
                {
                    break;
                }
            }
            return Encoding.GetEncoding("GBK").GetString(src.Skip(srcIndex).Take(i).ToArray());
        }

        /// <summary>
        /// An IOException from Close is shown and swallowed, so it does not stop the caller from
        /// going on to its own Close.
        /// </summary>
        private void SerialPortCloseHandle()
        {
            try
            {
                serialPort1.Close();
            }
            catch (System.IO.IOException ex)
            {
                MessageBox.Show(ex.ToString(), "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// delay函数，delayTime单位：s
        /// </summary>
        /// <param name="delayTime"></param>
        /// <returns></returns>
        public static bool Delay(int delayTime)
        {
            // Pumps window messages in a busy loop until the Seconds part of the elapsed time
            // reaches delayTime, so the form keeps repainting and handling events meanwhile.
            DateTime now = DateTime.Now;
            int s;
            do
            {
                s = (DateTime.Now - now).Seconds;
                Application.DoEvents();
            }
            while (s < delayTime);
            return true;
        }
    }
}
