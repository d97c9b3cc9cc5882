/*
 * Reads text records from a serial port into the DGBG grid and can export the grid to a CSV file.
 * The constructor calls GetPort to find and configure the port, opens it, and subscribes
 * port_DataReceived. Each DataReceived event appends the buffered bytes to TmpAll and splits that
 * text into lines. Complete lines become grid rows on the UI thread, and a trailing partial line
 * is kept for the next event.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using Microsoft.Win32;

namespace QC_Report
{
    public partial class frmMain:Form
    {		
		BaseClass bc = new BaseClass();
		/// <summary>
		/// Carries received text between DataReceived events, so a record split across two reads is
		/// joined before it is parsed.
		/// </summary>
		string TmpAll="";
		
		#region SerialPort

		/// <summary>
		/// Takes the device id stored as value "0" under the Ser2pl Enum key, then reads PortName
		/// from that device's Device Parameters key. It returns an empty string when either key or
		/// value "0" is missing.
		/// </summary>
		private string GetPort()
		{
			string PortName = string.Empty;

			string default_key = @"SYSTEM\CurrentControlSet\Services\Ser2pl\Enum";
			RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(default_key);
			if (key != null)
			{
				if (key.GetValue("0") != null)
				{
					string _id = key.GetValue("0").ToString();
					string comkey = @"SYSTEM\CurrentControlSet\Enum\" + _id + @"\Device Parameters";
					RegistryKey childkey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(comkey);

					if (childkey != null)
					{
						PortName = childkey.GetValue("PortName").ToString();

						if (PortName != string.Empty)
						{
							spCom.PortName = PortName;
							spCom.ReadTimeout = 20000;
							spCom.ReadBufferSize = 14400;
							spCom.Encoding = System.Text.Encoding.ASCII;
						}
						else
						{
							spCom.PortName = "";    
						}
					}
				}
			}
			return PortName;
		}

		private void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
		{            
			System.Threading.Thread.Sleep(0);
			
			// Only the bytes buffered now are read. Bytes that arrive during the delay below stay
			// in the port buffer for a later event.
			int intDataLength = spCom.BytesToRead;
			byte[] bytTemp = new byte[intDataLength];
			this.spCom.Read(bytTemp, 0, intDataLength);
			DelayForDeviceReply(11, 100);
			
			for (int i=0;i<intDataLength;i++)
			{    
				// Each byte becomes the char with the same code, so only single-byte text survives
				// intact.
				TmpAll = TmpAll + System.Convert.ToChar(bytTemp[i]) ;
			}
			
			// Splitting on both CR and LF leaves an empty piece between them, and such short
			// pieces fall into the else branch.
			string[] Bufs = TmpAll.Split(new char[]{'\r','\n'});
			
            for (int i = 0; i < Bufs.Length; i++)
            {
                // Pieces longer than 24 characters count as full records, and their first four
                // space-separated fields fill the grid row.
                if (Bufs[i].Length > 24)
                {
                  
                    String[] s_Buf = Bufs[i].Split(new char[] {' '});

                    // The queued delegate runs on the UI thread. s_Buf is declared inside the
                    // loop, so each delegate keeps its own fields.
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        DGBG.Rows.Add(s_Buf[0], s_Buf[1], s_Buf[2], s_Buf[3]);

                        LBox1.Items.Add(s_Buf[2] + s_Buf[3] + " Data Upload");
                    });

                    if (i == Bufs.Length - 1) TmpAll = "";
                }
                else
                {
                    // A short last piece is text after the final line break, so it is kept as the
                    // start of the next record.
                    if (i == Bufs.Length - 1)
                    {
                        TmpAll = Bufs[Bufs.Length-1];
                        System.Console.WriteLine(TmpAll);
                    }
                }
                
            }
		}
		#endregion
		
		private void DGBGDataBind()
    	{
    		string strSql = "select rid as rrid,rdate,rtime, bgvalue from BG order by rid";
			System.Data.DataSet dsResult = bc.SelectSql(strSql);	
			DGBG.DataSource=dsResult.Tables[0];
    	}
		
		#region 等待缓冲区

		/// <summary>
		/// Pumps UI messages until intByteLength bytes are buffered or milliSecondInterval
		/// milliseconds pass, whichever comes first.
		/// </summary>
		private void DelayForDeviceReply(int intByteLength, int milliSecondInterval)
		{

			try
			{
				
				int intTickCount = Environment.TickCount;
				do
				{
					System.Windows.Forms.Application.DoEvents();
				} while ((Environment.TickCount - intTickCount < milliSecondInterval && this.spCom.BytesToRead < intByteLength));
			}
			catch (Exception error)
			{
				System.Console.Write(error);
			}
		}
		#endregion

		private void btnExit_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		
		
    	#region 输出excel
		private void btnExcel_Click(object sender, EventArgs e)
		{
			DateTime dt = DateTime.Now;
            // The default file name is the current time formatted as yyMMddHHmmss with a .csv
            // extension.
            saveFileDialog1.FileName = String.Format("{0:yyMMddHHmmss}", dt) + ".csv";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {

                string fName = saveFileDialog1.FileName;
              
                System.IO.FileStream fs = new System.IO.FileStream(fName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                System.IO.StreamWriter sw = new System.IO.StreamWriter(fs, System.Text.Encoding.Default);
                sw.WriteLine("Date,Time,Reading,Unit");
                int i, j;
                string strr = "";
              
                for (i = 0; i <= DGBG.RowCount - 1; i++)
                {
                    for (j = 0; j <= DGBG.ColumnCount - 1; j++)
                    {
                        // Every cell, the last included, is followed by a comma, so each row ends
                        // with one. Null cell values become empty fields.
                        strr = strr + DGBG[j, i].Value + ",";                      
                    }
                    sw.WriteLine(strr);
                    strr = "";
                }

                sw.Close();
                System.Windows.Forms.MessageBox.Show("   Flie Saved   ", "Output Excel", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        
           
		}
		#endregion

		private void btnExit_Click_1(object sender, EventArgs e)
		{
			this.Hide();
			
			// Disposing the form also disposes the components container, which holds spCom.
			Dispose();
		}
		
    }   
}
