/*
 * Shows a table of queued messages. _i_QueueChanged keeps _my_msg as a set keyed by message _id,
 * and each timer tick rebuilds the list view from that set through UpdateList. A message whose _id
 * is already held is removed instead of added, so a second notification for the same _id takes it
 * off the table.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrasaTec.Messaging.Queue;

namespace Configurator.Special_Tools
{
    public partial class frmMessageQueueViewer : Form
    {
        private List<BrasaTecMessage> _my_msg = new List<BrasaTecMessage>();

        public frmMessageQueueViewer(Interface i)
        {
            InitializeComponent();
            _i = i;
        }

        private void frmMessageQueueViewer_Load(object sender, EventArgs e)
        {
        }

        private void _i_QueueChanged(BrasaTecMessage msg)
        {
            if (DoesntContain(msg))
            {
                _my_msg.Add(msg);
            }
        }

        private void UpdateList()
        {
            string[] temp = new string[5];
            // Rows are cleared and re-added on every tick, so the table mirrors _my_msg as of that
            // tick; the Comment column is always blank.
            try {QueueListView.Items.Clear(); }catch{}
            for (int i = 0; i < _my_msg.Count; i++)
            {
                temp[0] = _my_msg[i]._id.ToString();
                temp[1] = _my_msg[i]._cmd.ToString();
                temp[2] = _my_msg[i]._offset.ToString();
                temp[3] = _my_msg[i]._count.ToString();
                temp[4] = "";
                QueueListView.Items.Add(new ListViewItem(temp));
            }
        }

        /// <summary>
        /// Returns true only when no held message has the same _id. On a match it removes that
        /// message first, so this check also changes _my_msg.
        /// </summary>
        private bool DoesntContain(BrasaTecMessage m)
        {
            for (int i = 0; i < _my_msg.Count; i++)
            {
                if (_my_msg[i]._id == m._id)
                {
                    if (_my_msg.Count > i)
                    {
                        _my_msg.RemoveAt(i);
                    }
                    return false;
                }
            }
            return true;
        }


        private void timer1_Tick(object sender, EventArgs e)
        {
            UpdateList();
        }
    }
}
