/*
 * Runs a queue of device reads and writes while showing progress. The constructor copies the
 * caller's requests into the form's own list. A request with a positive count is kept as offset
 * and count, one with data is kept as offset and data, and one with neither is dropped. The Shown
 * handler then runs the kept requests in order, one progress step each, and closes the form when
 * all are done or after the first failure is reported.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Configurator.Editing_Forms
{
	public partial class frmWait : Form
	{
		public frmWait(List<Request> Requests)
		{
			List<short> l = new List<short>();
			requests.Clear();
			for (int i = 0; i < Requests.Count; i++)
			{
				if (Requests[i].Count > 0)
				{
					requests.Add(new Request(Requests[i].Offset, Requests[i].Count));
				}
				else if (Requests[i].Data.Count > 0)
				{
					l.Clear();
					for (int j = 0; j < Requests[i].Data.Count; j++)
					{
						l.Add(Requests[i].Data[j]);
					}
					requests.Add(new Request(Requests[i].Offset, l));
				}
			}
			InitializeComponent();
		}

		private void frmWait_Load(object sender, EventArgs e)
		{
			// There is one progress step per kept request, so the bar is full once every request
			// has run.
			pbProgress.Minimum = 0;
			pbProgress.Maximum = requests.Count;
		}

		private void frmWait_Shown(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			try
			{
				for (int i = 0; i < requests.Count; i++)
				{
					if (requests[i].Data.Count > 0)
					{
						lblProgress.Text = "Writing " + requests[i].Data.Count.ToString() +
							" words to instrument.";
						Global.I.DC.ConfirmRequest(requests[i].Offset, requests[i].Data);
					}
					else
					{
						lblProgress.Text = "Reading " + requests[i].Count.ToString() +
							" words from instrument.";
						Global.I.DC.ConfirmRequest(requests[i].Offset, requests[i].Count);
					}
					lblProgress.Text = "Idle...";
					pbProgress.Value += 1;
					pbProgress.Refresh();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, "Transfer failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
			this.Close();
		}

		private List<Request> requests = new List<Request>();
	}
}
