/*
 * Dialog that lets the user pick an entry from one or two string lists and writes the choice into
 * words of a short array through Global.I.DC.ConfirmRequest. Each list targets a word offset, and
 * either the whole word or a bit field inside it, given by a start bit and a bit count. An
 * optional substitute list maps a list position to the value actually stored. On load, the current
 * word is decoded to preselect entries. OK either writes each field to its own offset, or, after
 * CombineData, merges both fields into one word at the first offset. WriteValues then returns the
 * offset/value pairs that were sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BrasaTec;
using Instrument = BrasaTec.Instrument;

namespace Configurator
{
    public class frmEditList : Form
    {
        /// <summary>
        /// Passed as a start bit, this means the field is the whole word and the bit count is
        /// ignored.
        /// </summary>
        public const int WORDVAL = -1;

        private CMath _m = new CMath();
        /// <summary>
        /// Holds the pairs sent by the last OK; it stays empty if the dialog is cancelled before
        /// any OK.
        /// </summary>
        private List<Instrument.DataPair> ret = new List<Instrument.DataPair>();

        /// <summary>
        /// One list with no substitutes: the list position itself is the stored value.
        /// </summary>
        public frmEditList( ref short[] data, int offset, int startbit, int bitcount, List<string> list )
        {
            InitializeComponent();

            _o = offset;
            _sb = startbit;
            _bc = bitcount;
            _l = list;

            _use_two_lists = false;
            _data = data;
            _use_subs = false;
            _use_subs2 = false;
        }

        /// <summary>
        /// Two lists without substitutes; the second field may lie in another word (offset2) or in
        /// other bits of the same one.
        /// </summary>
        public frmEditList( ref short[] data, int offset, int startbit, int bitcount, List<string> list, int offset2, int startbit2, int bitcount2, List<string> list2 )
        {
            InitializeComponent();

            _o = offset;
            _sb = startbit;
            _bc = bitcount;
            _l = list;
            _o2 = offset2;
            _sb2 = startbit2;
            _bc2 = bitcount2;
            _l2 = list2;

            _use_two_lists = true;
            _use_subs = false;
            _use_subs2 = false;
            _data = data;
        }

        /// <summary>
        /// One list whose position i is stored as subs[i] instead of i.
        /// </summary>
        public frmEditList( ref short[] data, int offset, int startbit, int bitcount, List<string> list, List<short> subs )
        {
            InitializeComponent();

            _o = offset;
            _sb = startbit;
            _bc = bitcount;
            _l = list;
            _sv = subs;

            _use_two_lists = false;
            _use_subs = true;
            _use_subs2 = false;
            _data = data;
        }

        /// <summary>
        /// Two lists, each with its own substitute list.
        /// </summary>
        public frmEditList( ref short[] data, int offset, int startbit, int bitcount, List<string> list, List<short> subs, int offset2, int startbit2, int bitcount2, List<string> list2, List<short> subs2 )
        {
            InitializeComponent();

            _o = offset;
            _sb = startbit;
            _bc = bitcount;
            _l = list;
            _o2 = offset2;
            _sb2 = startbit2;
            _bc2 = bitcount2;
            _l2 = list2;

            _use_two_lists = true;
            _data = data;
            _sv = subs;
            _sv2 = subs2;
            _use_subs = true;
            _use_subs2 = true;
        }

        #region Container Data
        private int _o;
        private List<string> _l;
        private bool _use_subs;
        private List<short> _sv;

        private int _sb;
        private int _bc;

        private bool _use_two_lists;
        private int _o2;
        private List<string> _l2;
        private bool _use_subs2;
        private List<short> _sv2;
        private int _sb2;
        private int _bc2;

        private short[] _data;
        /// <summary>
        /// False unless CombineData is called, and it only affects how OK writes.
        /// </summary>
        private bool _combine_values;

        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button MyCancelButton;
        private System.Windows.Forms.ComboBox cbSelect;
        private System.Windows.Forms.ComboBox cbSubSelect;
        private IContainer components;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.OKButton = new System.Windows.Forms.Button();
            this.MyCancelButton = new System.Windows.Forms.Button();
            this.cbSelect = new System.Windows.Forms.ComboBox();
            this.cbSubSelect = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point( 141, 66 );
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size( 75, 23 );
            this.OKButton.TabIndex = 3;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            this.OKButton.Click += new System.EventHandler( this.OKButton_Click );
            // 
            // MyCancelButton
            // 
            this.MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.MyCancelButton.Location = new System.Drawing.Point( 222, 66 );
            this.MyCancelButton.Name = "MyCancelButton";
            this.MyCancelButton.Size = new System.Drawing.Size( 75, 23 );
            this.MyCancelButton.TabIndex = 4;
            this.MyCancelButton.Text = "Cancel";
            this.MyCancelButton.UseVisualStyleBackColor = true;
            this.MyCancelButton.Click += new System.EventHandler( this.MyCancelButton_Click );
            // 
            // cbSelect
            // 
            this.cbSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSelect.FormattingEnabled = true;
            this.cbSelect.Location = new System.Drawing.Point( 12, 12 );
            this.cbSelect.Name = "cbSelect";
            this.cbSelect.Size = new System.Drawing.Size( 285, 21 );
            this.cbSelect.TabIndex = 1;
            // 
            // cbSubSelect
            // 
            this.cbSubSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSubSelect.FormattingEnabled = true;
            this.cbSubSelect.Location = new System.Drawing.Point( 12, 39 );
            this.cbSubSelect.Name = "cbSubSelect";
            this.cbSubSelect.Size = new System.Drawing.Size( 285, 21 );
            this.cbSubSelect.TabIndex = 2;
            // 
            // frmEditList
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.MyCancelButton;
            this.ClientSize = new System.Drawing.Size( 305, 99 );
            this.Controls.Add( this.cbSubSelect );
            this.Controls.Add( this.cbSelect );
            this.Controls.Add( this.MyCancelButton );
            this.Controls.Add( this.OKButton );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmEditList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select new value";
            this.Load += new System.EventHandler( this.frmEditList_Load );
            this.ResumeLayout( false );

        }
        #endregion

        private void frmEditList_Load( object sender, EventArgs e )
        {
            int index = 0;
            
            cbSelect.Items.Clear();
            
            for( int i = 0; i < _l.Count; i++ ) {
                cbSelect.Items.Add( _l[i] );
            }

            short v;

            if( _sb == WORDVAL ) {
                v = _data[_o];
            } else {
                // A bit field spans bits _sb to _sb+_bc-1, so start bit 4 with 3 bits reads bits 4
                // to 6.
                v = _m.ValueOfBits( _data[_o], _sb, _sb + ( _bc - 1 ) );
            }

            if( _use_subs ) {
                // With substitutes the stored value is searched for in subs, and its position
                // picks the entry; a value not found falls back to the first entry.
                index = _sv.IndexOf( v );

                if( index < 0 || index > _sv.Count - 1 ) {
                    index = 0;
                }

                if( ( index < cbSelect.Items.Count ) && ( index > -1 ) ) {
                    cbSelect.SelectedIndex = index;
                } else {
                    if( cbSelect.Items.Count > 0 ) {
                        cbSelect.SelectedIndex = 0;
                    }
                }
            } else {
                // Without substitutes the value is the entry position directly; a value outside
                // the list selects the first entry.
                if( ( v < cbSelect.Items.Count ) && ( v > -1 ) ) {
                    cbSelect.SelectedIndex = v;
                } else {
                    if( cbSelect.Items.Count > 0 ) {
                        cbSelect.SelectedIndex = 0;
                    }
                }
            }


            // v is reused for the second field's value, read from its own offset.
            if( _use_two_lists ) {
                cbSubSelect.Items.Clear();

                for( int i = 0; i < _l2.Count; i++ ) {
                    cbSubSelect.Items.Add( _l2[i] );
                }

                if( _sb2 == WORDVAL ) {
                    v = _data[_o2];
                } else {
                    v = _m.ValueOfBits( _data[_o2], _sb2, _sb2 + ( _bc2 - 1 ) );
                }

                cbSubSelect.Visible = true;
            } else {
                cbSubSelect.Visible = false;
            }

            // With only one list, cbSubSelect has no items and is hidden, so neither branch
            // selects anything.
            if( _use_subs2 ) {
                index = _sv2.IndexOf( v );

                if( index < 0 || index > _sv2.Count - 1 ) {
                    index = 0;
                }

                if( ( index < cbSubSelect.Items.Count ) && ( index > -1 ) ) {
                    cbSubSelect.SelectedIndex = index;
                } else {
                    if( cbSubSelect.Items.Count > 0 ) {
                        cbSubSelect.SelectedIndex = 0;
                    }
                }
            } else {
                if( ( v < cbSubSelect.Items.Count ) && ( v > -1 ) ) {
                    cbSubSelect.SelectedIndex = v;
                } else {
                    if( cbSubSelect.Items.Count > 0 ) {
                        cbSubSelect.SelectedIndex = 0;
                    }
                }
            }

            cbSelect.Focus();
        }

        private void MyCancelButton_Click( object sender, EventArgs e )
        {
            Close();
        }

        #region Write To Core
        /// <summary>
        /// Builds one word from both selections and writes it at _o only; _o2 is not used on this
        /// path.
        /// </summary>
        private void WriteCombinedValues()
        {
            List<short> d = new List<short>();
            ret = new List<Instrument.DataPair>();

            short v = 0;

            if( _sb == WORDVAL ) {
                v = ( short )cbSelect.SelectedIndex;
            } else {
                // Only the field's bits change, so the other bits of _data[_o] are kept; start bit
                // 2 with 2 bits and index 3 sets bits 2 and 3.
                v = _m.SetBitValues( _data[_o], _sb, _sb + ( _bc - 1 ), ( short )cbSelect.SelectedIndex );
            }

            // Subs are looked up by the selected index, and the substitute takes the field's
            // place (or the whole word's).
            if( _use_subs ) {
                short s = Substitute( _sv, cbSelect.SelectedIndex );
                v = ( _sb == WORDVAL ) ? s : _m.SetBitValues( v, _sb, _sb + ( _bc - 1 ), s );
            }

            if( _use_two_lists ) {
                if( _sb2 == WORDVAL ) {
                    // In whole-word mode the second selection replaces the word built so far,
                    // first field included.
                    v = ( short )cbSubSelect.SelectedIndex;
                } else {
                    v = _m.SetBitValues( v, _sb2, _sb2 + ( _bc2 - 1 ), ( short )cbSubSelect.SelectedIndex );
                }

                if( _use_subs2 ) {
                    short s = Substitute( _sv2, cbSubSelect.SelectedIndex );
                    v = ( _sb2 == WORDVAL ) ? s : _m.SetBitValues( v, _sb2, _sb2 + ( _bc2 - 1 ), s );
                }
            }

            // The single merged word is both sent and recorded under _o.
            d.Add( v );
            Global.I.DC.ConfirmRequest( _o, d );
            ret.Add( new Instrument.DataPair( _o.ToString(), d[0].ToString() ) );
        }

        /// <summary>
        /// The substitute for a list position; a position outside subs gets the first one.
        /// </summary>
        private short Substitute( List<short> subs, int index )
        {
            return ( index > -1 && index <= subs.Count - 1 ) ? subs[index] : subs[0];
        }

        /// <summary>
        /// Without CombineData, each field is written separately: first the word at _o, then, for
        /// two lists, the word at _o2, each built from the original _data word.
        /// </summary>
        private void OKButton_Click( object sender, EventArgs e )
        {
            if( _combine_values ) {
                WriteCombinedValues();
            } else {
                List<short> d = new List<short>();
                ret = new List<Instrument.DataPair>();

                if( _sb == WORDVAL ) {
                    d.Add( ( short )cbSelect.SelectedIndex );
                } else {
                    d.Add( _m.SetBitValues( _data[_o], _sb, _sb + ( _bc - 1 ), ( short )cbSelect.SelectedIndex ) );
                }

                if( _use_subs ) {
                    if( _sb == WORDVAL ) {
                        // In whole-word mode the selected index is used as the position in the
                        // substitute list.
                        if( d[0] > -1 && d[0] <= _sv.Count - 1 ) {
                            d[0] = _sv[d[0]];
                        } else {
                            d[0] = _sv[0];
                        }
                    } else {
                        // The range check reads the field back from d[0], so it sees the selected
                        // index as it fits in the field's bits. In range, the substitute at the
                        // selected index is merged into the original word.
                        if( _m.ValueOfBits( d[0], _sb, _sb + ( _bc - 1 ) ) > -1 && _m.ValueOfBits( d[0], _sb, _sb + ( _bc - 1 ) ) <= _sv.Count - 1 ) {
                            d[0] = _m.SetBitValues( _data[_o], _sb, _sb + ( _bc - 1 ), _sv[cbSelect.SelectedIndex] );
                        } else {
                            d[0] = _sv[0];
                        }
                    }
                }

                // The first word is sent before the second is built, so two requests go out when
                // two lists are used.
                Global.I.DC.ConfirmRequest( _o, d );

                ret.Add( new Instrument.DataPair( _o.ToString(), d[0].ToString() ) );

                // A fresh list keeps the second request from carrying the first word.
                d = new List<short>();

                if( _use_two_lists ) {
                    if( _sb2 == WORDVAL ) {
                        d.Add( ( short )cbSubSelect.SelectedIndex );
                    } else {
                        d.Add( _m.SetBitValues( _data[_o2], _sb2, _sb2 + ( _bc2 - 1 ), ( short )cbSubSelect.SelectedIndex ) );
                    }

                    if( _use_subs2 ) {
                        if( _sb2 == WORDVAL ) {
                            if( d[0] > -1 && d[0] <= _sv2.Count - 1 ) {
                                d[0] = _sv2[d[0]];
                            } else {
                                d[0] = _sv2[0];
                            }
                        } else {
                            // As for the first list: subs2 is looked up by the selected index and
                            // merged into the original word.
                            d[0] = _m.SetBitValues( _data[_o2], _sb2, _sb2 + ( _bc2 - 1 ), Substitute( _sv2, cbSubSelect.SelectedIndex ) );
                        }
                    }

                    Global.I.DC.ConfirmRequest( _o2, d );

                    ret.Add( new Instrument.DataPair( _o2.ToString(), d[0].ToString() ) );
                } //use two lists

            } //else

            // OKButton already has DialogResult.OK, so a modal caller sees OK after this close.
            Close();
        }
        #endregion

        /// <summary>
        /// Must be called before the user presses OK, since OKButton_Click reads the flag at that
        /// moment.
        /// </summary>
        public void CombineData()
        {
            _combine_values = true;
        }

        /// <summary>
        /// Read after the dialog closes; the pairs are offset and value as decimal strings.
        /// </summary>
        public List<Instrument.DataPair> WriteValues()
        {
            return ret;
        }
    }
}
