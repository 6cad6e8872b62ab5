/*
 * Shows and edits a count from 0 to 15 and up to fifteen altitude values, all held in a 16-element
 * short array that the caller passes in: index 0 is the count and indexes 1 to 15 are the values.
 * FillForm loads the caller's array into the NumericUpDown controls and nudges each control so
 * that its ValueChanged handler copies the value into the working array m_Altitudes. The count
 * handler then calls EnableAltSwitches, which enables only the first count value controls and
 * zeroes the rest. Edits stay in m_Altitudes until SaveSettings copies all 16 entries back into
 * the caller's array, either from the Save button or from a Yes to the prompt that FormClosed
 * shows while m_changeOfParameter is set. m_formShown is set by the Shown event and keeps the
 * handlers that fire during construction from marking edits. The five-parameter constructor builds
 * a read-only view with every input disabled and Save hidden.
 */
using System;
using System.Windows.Forms;
using BelleRio.Localization;

namespace BelleRio
{
    public partial class F5Kalt : Form
    {

        /// <summary>
        /// Supplies the localized strings for the controls, the flight-count tooltip and the save
        /// prompt in FormClosed. Both constructors assign it before any of those uses.
        /// </summary>
        Localizator m_localizator;
        public object m_parent;              // must be global
        /// <summary>
        /// False until the Shown event. While it is false, the ValueChanged handlers that fire
        /// during construction still copy values but do not mark the form as changed.
        /// </summary>
        private bool m_formShown;              // must be global
        /// <summary>
        /// When this is true at FormClosed, the user is asked whether to save. FillForm sets it,
        /// and the handlers set it after Shown. Save clears it, and so does the end of the
        /// read-only constructor.
        /// </summary>
        private bool m_changeOfParameter;       // must be global

        /// <summary>
        /// Each m_triggerAltitude field is written only by its own ValueChanged handler, from the
        /// same value that the handler stores in m_Altitudes at the matching index. This first one
        /// is public, so it can be read from outside the form.
        /// </summary>
        public short m_triggerAltitude1;   // this must be global
        private short m_triggerAltitude2;   // this must be global
        private short m_triggerAltitude3;   // this must be global
        private short m_triggerAltitude4;   // this must be global
        private short m_triggerAltitude5;   // this must be global
        private short m_triggerAltitude6;   // this must be global
        private short m_triggerAltitude7;   // this must be global
        private short m_triggerAltitude8;   // this must be global
        private short m_triggerAltitude9;   // this must be global
        private short m_triggerAltitude10;   // this must be global
        private short m_triggerAltitude11;   // this must be global
        private short m_triggerAltitude12;   // this must be global
        private short m_triggerAltitude13;   // this must be global
        private short m_triggerAltitude14;   // this must be global
        private short m_triggerAltitude15;   // this must be global
        private Int32 ref_NumberOfFlights;   // this must be global
        /// <summary>
        /// The caller's array itself, not a copy. FillForm reads indexes 0 to 15 from it and
        /// SaveSettings writes all 16 back, which is how saved edits reach the caller.
        /// </summary>
        private short[] ref_Altitudes;   // this must be global
        /// <summary>
        /// Working buffer of 16 entries. Index 0 mirrors the flight-count control and indexes 1 to
        /// 15 mirror the fifteen altitude controls. Nothing here reaches the caller until
        /// SaveSettings copies it.
        /// </summary>
        private short[] m_Altitudes;           // must be global



        /// <summary>
        /// Editable form. The caller's array needs at least 16 elements, because index 15 is read
        /// here and FillForm and SaveSettings use indexes 0 to 15.
        /// </summary>
        public F5Kalt(ref Localizator loc, Form parent, ref String m_driveLetter, ref short[] Altitudes)
        {
            // Keeps a reference to the caller's array, so the later writes in SaveSettings are
            // visible to the caller.
            ref_Altitudes = Altitudes;
            m_Altitudes = new short[16];
            // Seeds the count slot from index 15. FillForm overwrites this: its nudge of the count
            // control makes NumberOfFlightsU_ValueChanged1 store ref_Altitudes[0] here.
            m_Altitudes[0] = Altitudes[15];

            m_localizator = loc;        // variable name is local to class/form

            m_parent = parent;

            // Creates the controls and wires their ValueChanged handlers. It must run before
            // FillForm, whose value assignments rely on those handlers to fill m_Altitudes.
            InitializeComponent();
            // Called only once InitializeComponent has created the controls, with the form itself
            // passed in.
            m_localizator.UpdateTextInControls(this, true, true);


            // Loads the caller's values. FillForm ends with m_changeOfParameter set to true, and
            // this constructor does not clear it, so closing this form prompts to save even when
            // nothing was edited.
            FillForm();
            // Attaches the flight-count tooltip, which uses m_localizator assigned above.
            this.CreateToolTip();

            // Repaints the form so the loaded values show at once.
            this.Refresh();
        }

        /// <summary>
        /// Read-only variant. It loads the same values, then disables every input and hides Save,
        /// so the form only displays the caller's array.
        /// </summary>
        public F5Kalt(ref Localizator loc, Form parent, ref String m_driveLetter, ref short[] Altitudes, ref Int32 Flights)
        {
            ref_Altitudes = Altitudes;
            m_Altitudes = new short[16];
            // As in the editable constructor, FillForm replaces this seed with ref_Altitudes[0]
            // through the count control's handler.
            m_Altitudes[0] = Altitudes[15];

            m_localizator = loc;        // variable name is local to class/form

            m_parent = parent;

            // The controls and their handlers must exist before FillForm loads values into them.
            InitializeComponent();
            m_localizator.UpdateTextInControls(this, true, true);


            // FillForm runs while EnableAltSwitches may still enable the first count controls. The
            // assignments below then override that enabling.
            FillForm();
            //only read
            this.numericUpDownTrigAlt1.Enabled = false;
            this.numericUpDownTrigAlt2.Enabled = false;
            this.numericUpDownTrigAlt3.Enabled = false;
            this.numericUpDownTrigAlt4.Enabled = false;
            this.numericUpDownTrigAlt5.Enabled = false;
            this.numericUpDownTrigAlt6.Enabled = false;
            this.numericUpDownTrigAlt7.Enabled = false;
            this.numericUpDownTrigAlt8.Enabled = false;
            this.numericUpDownTrigAlt9.Enabled = false;
            this.numericUpDownTrigAlt10.Enabled = false;
            this.numericUpDownTrigAlt11.Enabled = false;
            this.numericUpDownTrigAlt12.Enabled = false;
            this.numericUpDownTrigAlt13.Enabled = false;
            this.numericUpDownTrigAlt14.Enabled = false;
            this.numericUpDownTrigAlt15.Enabled = false;
            // Disabling the count control as well means the user cannot change the count, so
            // NumberOfFlightsU_ValueChanged1 cannot re-enable altitude controls through
            // EnableAltSwitches.
            this.numericUpDownNumberOfFlightsU.Enabled = false;
            // With Save hidden and no input editable, nothing can set m_changeOfParameter again
            // after the line below. No save prompt appears on closing.
            this.buttonApply.Visible = false;

            this.CreateToolTip();

            // Clears the true left by FillForm. FormClosed then shows no prompt and sets
            // DialogResult to No.
            this.m_changeOfParameter = false;
            this.Refresh();
        }






        /// <summary>
        /// This function is fill out the whole Form
        /// </summary>

        public void FillForm()
        {

            // Lowers each altitude control's range from the designer's 65535 to 32767, which is
            // short.MaxValue, so the (short) casts in the ValueChanged handlers cannot overflow.
            // With Minimum 0, a negative entry in the caller's array makes the Value assignment
            // below throw ArgumentOutOfRangeException.
            this.numericUpDownTrigAlt1.Maximum = 32767;
            this.numericUpDownTrigAlt1.Minimum = 0;
            this.numericUpDownTrigAlt2.Maximum = 32767;
            this.numericUpDownTrigAlt2.Minimum = 0;
            this.numericUpDownTrigAlt3.Maximum = 32767;
            this.numericUpDownTrigAlt3.Minimum = 0;
            this.numericUpDownTrigAlt4.Maximum = 32767;
            this.numericUpDownTrigAlt4.Minimum = 0;
            this.numericUpDownTrigAlt5.Maximum = 32767;
            this.numericUpDownTrigAlt5.Minimum = 0;
            this.numericUpDownTrigAlt6.Maximum = 32767;
            this.numericUpDownTrigAlt6.Minimum = 0;
            this.numericUpDownTrigAlt7.Maximum = 32767;
            this.numericUpDownTrigAlt7.Minimum = 0;
            this.numericUpDownTrigAlt8.Maximum = 32767;
            this.numericUpDownTrigAlt8.Minimum = 0;
            this.numericUpDownTrigAlt9.Maximum = 32767;
            this.numericUpDownTrigAlt9.Minimum = 0;
            this.numericUpDownTrigAlt10.Maximum = 32767;
            this.numericUpDownTrigAlt10.Minimum = 0;
            this.numericUpDownTrigAlt11.Maximum = 32767;
            this.numericUpDownTrigAlt11.Minimum = 0;
            this.numericUpDownTrigAlt12.Maximum = 32767;
            this.numericUpDownTrigAlt12.Minimum = 0;
            this.numericUpDownTrigAlt13.Maximum = 32767;
            this.numericUpDownTrigAlt13.Minimum = 0;
            this.numericUpDownTrigAlt14.Maximum = 32767;
            this.numericUpDownTrigAlt14.Minimum = 0;
            this.numericUpDownTrigAlt15.Maximum = 32767;
            this.numericUpDownTrigAlt15.Minimum = 0;
            // The count keeps the designer's Maximum of 15, so its range 0 to 15 matches the cases
            // of EnableAltSwitches. A stored count outside that range throws on the next line.
            this.numericUpDownNumberOfFlightsU.Minimum = 0;

            // The count is set before the altitudes. Its handler runs EnableAltSwitches, which
            // zeroes controls beyond the count, and the altitude loads below come later, so they
            // are not zeroed. For example, with count 2 and ref_Altitudes[5] = 300, control 5 ends
            // up disabled but shows 300, and m_Altitudes[5] holds 300.
            this.numericUpDownNumberOfFlightsU.Value = ref_Altitudes[0];
            // Assigning a Value equal to the current one raises no ValueChanged, so each control
            // is stepped one increment away and back. This makes its handler run with the loaded
            // value in every case. At Maximum a step up would be clamped and leave the value one
            // lower, so the order is reversed there.
            if (this.numericUpDownNumberOfFlightsU.Maximum == this.numericUpDownNumberOfFlightsU.Value)
            {
                // At the top of the range, 15 goes to 14 and back to 15, raising ValueChanged
                // twice and ending at the loaded value.
                this.numericUpDownNumberOfFlightsU.DownButton();
                this.numericUpDownNumberOfFlightsU.UpButton();
            }
            else
            {
                // For example, 4 goes to 5 and back to 4. A count of 0 works too, because the
                // first step is upward, away from Minimum.
                this.numericUpDownNumberOfFlightsU.UpButton();
                this.numericUpDownNumberOfFlightsU.DownButton();
            }

            // The short widens to decimal without loss. The nudge below makes
            // numericUpDownTrigAlt_ValueChanged1 copy the value into m_Altitudes[1], even when the
            // control already showed it.
            this.numericUpDownTrigAlt1.Value = (decimal)ref_Altitudes[1];
            // At 32767 the order is down then up, so the value returns to 32767 instead of ending
            // at 32766.
            if (this.numericUpDownTrigAlt1.Maximum == this.numericUpDownTrigAlt1.Value)
            {
                this.numericUpDownTrigAlt1.DownButton();
                this.numericUpDownTrigAlt1.UpButton();
            }
            else
            {
                this.numericUpDownTrigAlt1.UpButton();
                this.numericUpDownTrigAlt1.DownButton();
            }

            // Index 2 of the caller's array feeds control 2. Each following block pairs index i
            // with control i in the same way.
            this.numericUpDownTrigAlt2.Value = (decimal)ref_Altitudes[2];
            if (this.numericUpDownTrigAlt2.Maximum == this.numericUpDownTrigAlt2.Value)
            {
                this.numericUpDownTrigAlt2.DownButton();
                this.numericUpDownTrigAlt2.UpButton();
            }
            else
            {
                this.numericUpDownTrigAlt2.UpButton();
                this.numericUpDownTrigAlt2.DownButton();
            }


            // Loads index 3. The nudge copies it into m_Altitudes[3] through
            // numericUpDownTrigAlt_ValueChanged3.
            this.numericUpDownTrigAlt3.Value = (decimal)ref_Altitudes[3];
            if (this.numericUpDownTrigAlt3.Maximum == this.numericUpDownTrigAlt3.Value)
            {
                this.numericUpDownTrigAlt3.DownButton();
                this.numericUpDownTrigAlt3.UpButton();
            }
            else
            {
                this.numericUpDownTrigAlt3.UpButton();
                this.numericUpDownTrigAlt3.DownButton();
            }

            this.numericUpDownTrigAlt4.Value = (decimal)ref_Altitudes[4];
            if (this.numericUpDownTrigAlt4.Maximum == this.numericUpDownTrigAlt4.Value)
            {
                this.numericUpDownTrigAlt4.DownButton();
                this.numericUpDownTrigAlt4.UpButton();
            }
            else
            {
                this.numericUpDownTrigAlt4.UpButton();
                this.numericUpDownTrigAlt4.DownButton();
            }

            // Index 5 is loaded whether or not the count reaches 5, so a control beyond the count
            // can show a nonzero stored value while disabled.
            this.numericUpDownTrigAlt5.Value = (decimal)ref_Altitudes[5];
            if (this.numericUpDownTrigAlt5.Maximum == this.numericUpDownTrigAlt5.Value)
            {
                this.numericUpDownTrigAlt5.DownButton();
                this.numericUpDownTrigAlt5.UpButton();
            }
            else
            {
                this.numericUpDownTrigAlt5.UpButton();
                this.numericUpDownTrigAlt5.DownButton();
            }

            this.numericUpDownTrigAlt6.Value = (decimal)ref_Altitudes[6];
            if (this.numericUpDownTrigAlt6.Maximum == this.numericUpDownTrigAlt6.Value)
            {
                this.numericUpDownTrigAlt6.DownButton();
                this.numericUpDownTrigAlt6.UpButton();
            }
            else
            {
                this.numericUpDownTrigAlt6.UpButton();
                this.numericUpDownTrigAlt6.DownButton();
            }

            this.numericUpDownTrigAlt7.Value = (decimal)ref_Altitudes[7];
            if (this.numericUpDownTrigAlt7.Maximum == this.numericUpDownTrigAlt7.Value)
            {
                this.numericUpDownTrigAlt7.DownButton();
                this.numericUpDownTrigAlt7.UpButton();
            }
            else
            {
                this.numericUpDownTrigAlt7.UpButton();
                this.numericUpDownTrigAlt7.DownButton();
            }

            this.numericUpDownTrigAlt8.Value = (decimal)ref_Altitudes[8];
            if (this.numericUpDownTrigAlt8.Maximum == this.numericUpDownTrigAlt8.Value)
            {
                this.numericUpDownTrigAlt8.DownButton();
                this.numericUpDownTrigAlt8.UpButton();
            }
            else
            {
                this.numericUpDownTrigAlt8.UpButton();
                this.numericUpDownTrigAlt8.DownButton();
            }

            // Control 9 is the first one loaded from the second half of the array. Index 9 pairs
            // with it as the others do.
            this.numericUpDownTrigAlt9.Value = (decimal)ref_Altitudes[9];
            if (this.numericUpDownTrigAlt9.Maximum == this.numericUpDownTrigAlt9.Value)
            {
                this.numericUpDownTrigAlt9.DownButton();
                this.numericUpDownTrigAlt9.UpButton();
            }
            else
            {
                this.numericUpDownTrigAlt9.UpButton();
                this.numericUpDownTrigAlt9.DownButton();
            }

            this.numericUpDownTrigAlt10.Value = (decimal)ref_Altitudes[10];
            if (this.numericUpDownTrigAlt10.Maximum == this.numericUpDownTrigAlt10.Value)
            {
                this.numericUpDownTrigAlt10.DownButton();
                this.numericUpDownTrigAlt10.UpButton();
            }
            else
            {
                this.numericUpDownTrigAlt10.UpButton();
                this.numericUpDownTrigAlt10.DownButton();
            }

            this.numericUpDownTrigAlt11.Value = (decimal)ref_Altitudes[11];
            if (this.numericUpDownTrigAlt11.Maximum == this.numericUpDownTrigAlt11.Value)
            {
                this.numericUpDownTrigAlt11.DownButton();
                this.numericUpDownTrigAlt11.UpButton();
            }
            else
            {
                this.numericUpDownTrigAlt11.UpButton();
                this.numericUpDownTrigAlt11.DownButton();
            }

            this.numericUpDownTrigAlt12.Value = (decimal)ref_Altitudes[12];
            if (this.numericUpDownTrigAlt12.Maximum == this.numericUpDownTrigAlt12.Value)
            {
                this.numericUpDownTrigAlt12.DownButton();
                this.numericUpDownTrigAlt12.UpButton();
            }
            else
            {
                this.numericUpDownTrigAlt12.UpButton();
                this.numericUpDownTrigAlt12.DownButton();
            }

            this.numericUpDownTrigAlt13.Value = (decimal)ref_Altitudes[13];
            if (this.numericUpDownTrigAlt13.Maximum == this.numericUpDownTrigAlt13.Value)
            {
                this.numericUpDownTrigAlt13.DownButton();
                this.numericUpDownTrigAlt13.UpButton();
            }
            else
            {
                this.numericUpDownTrigAlt13.UpButton();
                this.numericUpDownTrigAlt13.DownButton();
            }

            this.numericUpDownTrigAlt14.Value = (decimal)ref_Altitudes[14];
            if (this.numericUpDownTrigAlt14.Maximum == this.numericUpDownTrigAlt14.Value)
            {
                this.numericUpDownTrigAlt14.DownButton();
                this.numericUpDownTrigAlt14.UpButton();
            }
            else
            {
                this.numericUpDownTrigAlt14.UpButton();
                this.numericUpDownTrigAlt14.DownButton();
            }

            // Index 15 is the last slot of the 16-element arrays. After this block m_Altitudes
            // holds all 16 values from the caller.
            this.numericUpDownTrigAlt15.Value = (decimal)ref_Altitudes[15];
            if (this.numericUpDownTrigAlt15.Maximum == this.numericUpDownTrigAlt15.Value)
            {
                this.numericUpDownTrigAlt15.DownButton();
                this.numericUpDownTrigAlt15.UpButton();
            }
            else
            {
                this.numericUpDownTrigAlt15.UpButton();
                this.numericUpDownTrigAlt15.DownButton();
            }

            // Repaints only the second altitude control. The form's own Refresh below covers every
            // control.
            this.numericUpDownTrigAlt2.Refresh();


            // Marks the form as changed even though nothing was edited. The read-only constructor
            // clears this again; the editable one leaves it set.
            this.m_changeOfParameter = true;
            // Refresh invalidates and redraws the form and its child controls, so the values
            // loaded above appear at once.
            this.Refresh();
            this.Update();
        }

        /// <summary>
        /// Create the tool tip for the buttons
        /// there are many lines in every tool tip
        /// we have to create one object for every tool tip
        /// </summary>
        private void CreateToolTip()
        {
            // A new ToolTip is created on each call. AutoPopDelay keeps it visible for 10000 ms,
            // InitialDelay waits 1000 ms before the first showing, and ReshowDelay waits 500 ms
            // when the pointer moves to another control that has a tooltip.
            ToolTip myTooltip = new ToolTip
            {
                AutoPopDelay = 10000,
                InitialDelay = 1000,
                ReshowDelay = 500,
                ShowAlways = true // force toolTip to be displayed whether or not the form is active.
            };

            // Only the flight-count label gets a tooltip. Its localized text passes through
            // ConvertToolTip, so each backslash becomes a line break.
            myTooltip.SetToolTip(this.NumberOfFlightsS, this.ConvertToolTip(m_localizator.GetLocalizedText("Tooltip - Launch count", true)));

        }


        /// <summary>
        /// This convert "\" in "\r\n" to kep the right line format
        /// so, every "\" was change in a simple line feet in the text
        /// </summary>
        /// <param name="localizedText">Text to convert</param>
        /// <returns>converted text</returns>
        private String ConvertToolTip(String localizedText)
        {
            // Every backslash becomes CRLF, so a text with one backslash between two words shows
            // as two lines. A null argument throws NullReferenceException here.
            String result = localizedText.Replace("\\", "\r\n");
            return result;
        }

        /// <summary>
        /// Function for saving the settings
        /// </summary>
        private void SaveSettings()
        {
            // Copies all 16 entries, including index 0 with the count, so the caller also receives
            // the values of disabled controls. Entries beyond the count hold whatever FillForm
            // loaded, or 0 once EnableAltSwitches has zeroed them.
            for (int i = 0; i < 16; i++)
            {
                // ref_Altitudes is the caller's array, so this write reaches the caller without
                // any return value.
                ref_Altitudes[i] = m_Altitudes[i];
            }
        }

        /// <summary>
        /// Shown fires only when the form is first displayed, which is after the constructor and
        /// FillForm have finished.
        /// </summary>
        private void WizzardForm_Shown(object sender, EventArgs e)
        {
            // From here on, every value change counts as an edit for the save prompt.
            m_formShown = true;
        }

        /// <summary>
        /// Enables the first n altitude controls, where n is the count in m_Altitudes[0], disables
        /// the rest, and zeroes those beyond n. Setting a Value raises that control's ValueChanged
        /// when the value changes, so m_Altitudes at those indexes becomes 0 as well.
        /// </summary>
        private void EnableAltSwitches()
        {
            // Each case enables controls 1 to n and disables n+1 to 15. For example, lowering the
            // count from 5 to 3 disables controls 4 and 5 and sets both to 0. Raising it back to 5
            // re-enables them at 0, so their earlier values are gone.
            switch (m_Altitudes[0])
            {
                // Count 0: every altitude control is disabled and set to 0.
                case 0:
                    this.numericUpDownTrigAlt1.Enabled = false;
                    this.numericUpDownTrigAlt2.Enabled = false;
                    this.numericUpDownTrigAlt3.Enabled = false;
                    this.numericUpDownTrigAlt4.Enabled = false;
                    this.numericUpDownTrigAlt5.Enabled = false;
                    this.numericUpDownTrigAlt6.Enabled = false;
                    this.numericUpDownTrigAlt7.Enabled = false;
                    this.numericUpDownTrigAlt8.Enabled = false;
                    this.numericUpDownTrigAlt9.Enabled = false;
                    this.numericUpDownTrigAlt10.Enabled = false;
                    this.numericUpDownTrigAlt11.Enabled = false;
                    this.numericUpDownTrigAlt12.Enabled = false;
                    this.numericUpDownTrigAlt13.Enabled = false;
                    this.numericUpDownTrigAlt14.Enabled = false;
                    this.numericUpDownTrigAlt15.Enabled = false;

                    // Zeroing comes after disabling. A disabled control still raises ValueChanged,
                    // so m_Altitudes[1] to [15] follow the controls to 0.
                    numericUpDownTrigAlt1.Value = 0;
                    numericUpDownTrigAlt2.Value = 0;
                    numericUpDownTrigAlt3.Value = 0;
                    numericUpDownTrigAlt4.Value = 0;
                    numericUpDownTrigAlt5.Value = 0;
                    numericUpDownTrigAlt6.Value = 0;
                    numericUpDownTrigAlt7.Value = 0;
                    numericUpDownTrigAlt8.Value = 0;
                    numericUpDownTrigAlt9.Value = 0;
                    numericUpDownTrigAlt10.Value = 0;
                    numericUpDownTrigAlt11.Value = 0;
                    numericUpDownTrigAlt12.Value = 0;
                    numericUpDownTrigAlt13.Value = 0;
                    numericUpDownTrigAlt14.Value = 0;
                    numericUpDownTrigAlt15.Value = 0;
                    // The flag is set only after Shown, so the calls that FillForm triggers during
                    // construction leave it alone. The caller, NumberOfFlightsU_ValueChanged1,
                    // sets it under the same condition.
                    if (m_formShown == true)
                    {
                        this.m_changeOfParameter = true;
                    }
                    break;

                // Count 1: only control 1 stays enabled and keeps its value. Controls 2 to 15 are
                // disabled and zeroed.
                case 1:
                    this.numericUpDownTrigAlt1.Enabled = true;
                    this.numericUpDownTrigAlt2.Enabled = false;
                    this.numericUpDownTrigAlt3.Enabled = false;
                    this.numericUpDownTrigAlt4.Enabled = false;
                    this.numericUpDownTrigAlt5.Enabled = false;
                    this.numericUpDownTrigAlt6.Enabled = false;
                    this.numericUpDownTrigAlt7.Enabled = false;
                    this.numericUpDownTrigAlt8.Enabled = false;
                    this.numericUpDownTrigAlt9.Enabled = false;
                    this.numericUpDownTrigAlt10.Enabled = false;
                    this.numericUpDownTrigAlt11.Enabled = false;
                    this.numericUpDownTrigAlt12.Enabled = false;
                    this.numericUpDownTrigAlt13.Enabled = false;
                    this.numericUpDownTrigAlt14.Enabled = false;
                    this.numericUpDownTrigAlt15.Enabled = false;

                    numericUpDownTrigAlt2.Value = 0;
                    numericUpDownTrigAlt3.Value = 0;
                    numericUpDownTrigAlt4.Value = 0;
                    numericUpDownTrigAlt5.Value = 0;
                    numericUpDownTrigAlt6.Value = 0;
                    numericUpDownTrigAlt7.Value = 0;
                    numericUpDownTrigAlt8.Value = 0;
                    numericUpDownTrigAlt9.Value = 0;
                    numericUpDownTrigAlt10.Value = 0;
                    numericUpDownTrigAlt11.Value = 0;
                    numericUpDownTrigAlt12.Value = 0;
                    numericUpDownTrigAlt13.Value = 0;
                    numericUpDownTrigAlt14.Value = 0;
                    numericUpDownTrigAlt15.Value = 0;
                    if (m_formShown == true)
                    {
                        this.m_changeOfParameter = true;
                    }
                    break;

                // Count 2: controls 1 and 2 stay editable with their current values. Controls 3 to
                // 15 are zeroed.
                case 2:
                    this.numericUpDownTrigAlt1.Enabled = true;
                    this.numericUpDownTrigAlt2.Enabled = true;
                    this.numericUpDownTrigAlt3.Enabled = false;
                    this.numericUpDownTrigAlt4.Enabled = false;
                    this.numericUpDownTrigAlt5.Enabled = false;
                    this.numericUpDownTrigAlt6.Enabled = false;
                    this.numericUpDownTrigAlt7.Enabled = false;
                    this.numericUpDownTrigAlt8.Enabled = false;
                    this.numericUpDownTrigAlt9.Enabled = false;
                    this.numericUpDownTrigAlt10.Enabled = false;
                    this.numericUpDownTrigAlt11.Enabled = false;
                    this.numericUpDownTrigAlt12.Enabled = false;
                    this.numericUpDownTrigAlt13.Enabled = false;
                    this.numericUpDownTrigAlt14.Enabled = false;
                    this.numericUpDownTrigAlt15.Enabled = false;

                    numericUpDownTrigAlt3.Value = 0;
                    numericUpDownTrigAlt4.Value = 0;
                    numericUpDownTrigAlt5.Value = 0;
                    numericUpDownTrigAlt6.Value = 0;
                    numericUpDownTrigAlt7.Value = 0;
                    numericUpDownTrigAlt8.Value = 0;
                    numericUpDownTrigAlt9.Value = 0;
                    numericUpDownTrigAlt10.Value = 0;
                    numericUpDownTrigAlt11.Value = 0;
                    numericUpDownTrigAlt12.Value = 0;
                    numericUpDownTrigAlt13.Value = 0;
                    numericUpDownTrigAlt14.Value = 0;
                    numericUpDownTrigAlt15.Value = 0;
                    if (m_formShown == true)
                    {
                        this.m_changeOfParameter = true;
                    }
                    break;

                // Count 3: controls 1 to 3 are enabled and 4 to 15 are zeroed.
                case 3:
                    this.numericUpDownTrigAlt1.Enabled = true;
                    this.numericUpDownTrigAlt2.Enabled = true;
                    this.numericUpDownTrigAlt3.Enabled = true;
                    this.numericUpDownTrigAlt4.Enabled = false;
                    this.numericUpDownTrigAlt5.Enabled = false;
                    this.numericUpDownTrigAlt6.Enabled = false;
                    this.numericUpDownTrigAlt7.Enabled = false;
                    this.numericUpDownTrigAlt8.Enabled = false;
                    this.numericUpDownTrigAlt9.Enabled = false;
                    this.numericUpDownTrigAlt10.Enabled = false;
                    this.numericUpDownTrigAlt11.Enabled = false;
                    this.numericUpDownTrigAlt12.Enabled = false;
                    this.numericUpDownTrigAlt13.Enabled = false;
                    this.numericUpDownTrigAlt14.Enabled = false;
                    this.numericUpDownTrigAlt15.Enabled = false;

                    numericUpDownTrigAlt4.Value = 0;
                    numericUpDownTrigAlt5.Value = 0;
                    numericUpDownTrigAlt6.Value = 0;
                    numericUpDownTrigAlt7.Value = 0;
                    numericUpDownTrigAlt8.Value = 0;
                    numericUpDownTrigAlt9.Value = 0;
                    numericUpDownTrigAlt10.Value = 0;
                    numericUpDownTrigAlt11.Value = 0;
                    numericUpDownTrigAlt12.Value = 0;
                    numericUpDownTrigAlt13.Value = 0;
                    numericUpDownTrigAlt14.Value = 0;
                    numericUpDownTrigAlt15.Value = 0;
                    if (m_formShown == true)
                    {
                        this.m_changeOfParameter = true;
                    }
                    break;

                // Count 4: controls 1 to 4 are enabled and 5 to 15 are zeroed.
                case 4:
                    this.numericUpDownTrigAlt1.Enabled = true;
                    this.numericUpDownTrigAlt2.Enabled = true;
                    this.numericUpDownTrigAlt3.Enabled = true;
                    this.numericUpDownTrigAlt4.Enabled = true;
                    this.numericUpDownTrigAlt5.Enabled = false;
                    this.numericUpDownTrigAlt6.Enabled = false;
                    this.numericUpDownTrigAlt7.Enabled = false;
                    this.numericUpDownTrigAlt8.Enabled = false;
                    this.numericUpDownTrigAlt9.Enabled = false;
                    this.numericUpDownTrigAlt10.Enabled = false;
                    this.numericUpDownTrigAlt11.Enabled = false;
                    this.numericUpDownTrigAlt12.Enabled = false;
                    this.numericUpDownTrigAlt13.Enabled = false;
                    this.numericUpDownTrigAlt14.Enabled = false;
                    this.numericUpDownTrigAlt15.Enabled = false;

                    numericUpDownTrigAlt5.Value = 0;
                    numericUpDownTrigAlt6.Value = 0;
                    numericUpDownTrigAlt7.Value = 0;
                    numericUpDownTrigAlt8.Value = 0;
                    numericUpDownTrigAlt9.Value = 0;
                    numericUpDownTrigAlt10.Value = 0;
                    numericUpDownTrigAlt11.Value = 0;
                    numericUpDownTrigAlt12.Value = 0;
                    numericUpDownTrigAlt13.Value = 0;
                    numericUpDownTrigAlt14.Value = 0;
                    numericUpDownTrigAlt15.Value = 0;
                    if (m_formShown == true)
                    {
                        this.m_changeOfParameter = true;
                    }
                    break;

                // Count 5: controls 1 to 5 are enabled and 6 to 15 are zeroed.
                case 5:
                    this.numericUpDownTrigAlt1.Enabled = true;
                    this.numericUpDownTrigAlt2.Enabled = true;
                    this.numericUpDownTrigAlt3.Enabled = true;
                    this.numericUpDownTrigAlt4.Enabled = true;
                    this.numericUpDownTrigAlt5.Enabled = true;
                    this.numericUpDownTrigAlt6.Enabled = false;
                    this.numericUpDownTrigAlt7.Enabled = false;
                    this.numericUpDownTrigAlt8.Enabled = false;
                    this.numericUpDownTrigAlt9.Enabled = false;
                    this.numericUpDownTrigAlt10.Enabled = false;
                    this.numericUpDownTrigAlt11.Enabled = false;
                    this.numericUpDownTrigAlt12.Enabled = false;
                    this.numericUpDownTrigAlt13.Enabled = false;
                    this.numericUpDownTrigAlt14.Enabled = false;
                    this.numericUpDownTrigAlt15.Enabled = false;

                    numericUpDownTrigAlt6.Value = 0;
                    numericUpDownTrigAlt7.Value = 0;
                    numericUpDownTrigAlt8.Value = 0;
                    numericUpDownTrigAlt9.Value = 0;
                    numericUpDownTrigAlt10.Value = 0;
                    numericUpDownTrigAlt11.Value = 0;
                    numericUpDownTrigAlt12.Value = 0;
                    numericUpDownTrigAlt13.Value = 0;
                    numericUpDownTrigAlt14.Value = 0;
                    numericUpDownTrigAlt15.Value = 0;
                    if (m_formShown == true)
                    {
                        this.m_changeOfParameter = true;
                    }
                    break;

                // Count 6: controls 1 to 6 are enabled and 7 to 15 are zeroed.
                case 6:
                    this.numericUpDownTrigAlt1.Enabled = true;
                    this.numericUpDownTrigAlt2.Enabled = true;
                    this.numericUpDownTrigAlt3.Enabled = true;
                    this.numericUpDownTrigAlt4.Enabled = true;
                    this.numericUpDownTrigAlt5.Enabled = true;
                    this.numericUpDownTrigAlt6.Enabled = true;
                    this.numericUpDownTrigAlt7.Enabled = false;
                    this.numericUpDownTrigAlt8.Enabled = false;
                    this.numericUpDownTrigAlt9.Enabled = false;
                    this.numericUpDownTrigAlt10.Enabled = false;
                    this.numericUpDownTrigAlt11.Enabled = false;
                    this.numericUpDownTrigAlt12.Enabled = false;
                    this.numericUpDownTrigAlt13.Enabled = false;
                    this.numericUpDownTrigAlt14.Enabled = false;
                    this.numericUpDownTrigAlt15.Enabled = false;

                    numericUpDownTrigAlt7.Value = 0;
                    numericUpDownTrigAlt8.Value = 0;
                    numericUpDownTrigAlt9.Value = 0;
                    numericUpDownTrigAlt10.Value = 0;
                    numericUpDownTrigAlt11.Value = 0;
                    numericUpDownTrigAlt12.Value = 0;
                    numericUpDownTrigAlt13.Value = 0;
                    numericUpDownTrigAlt14.Value = 0;
                    numericUpDownTrigAlt15.Value = 0;
                    if (m_formShown == true)
                    {
                        this.m_changeOfParameter = true;
                    }
                    break;

                // Count 7: controls 1 to 7 are enabled and 8 to 15 are zeroed.
                case 7:
                    this.numericUpDownTrigAlt1.Enabled = true;
                    this.numericUpDownTrigAlt2.Enabled = true;
                    this.numericUpDownTrigAlt3.Enabled = true;
                    this.numericUpDownTrigAlt4.Enabled = true;
                    this.numericUpDownTrigAlt5.Enabled = true;
                    this.numericUpDownTrigAlt6.Enabled = true;
                    this.numericUpDownTrigAlt7.Enabled = true;
                    this.numericUpDownTrigAlt8.Enabled = false;
                    this.numericUpDownTrigAlt9.Enabled = false;
                    this.numericUpDownTrigAlt10.Enabled = false;
                    this.numericUpDownTrigAlt11.Enabled = false;
                    this.numericUpDownTrigAlt12.Enabled = false;
                    this.numericUpDownTrigAlt13.Enabled = false;
                    this.numericUpDownTrigAlt14.Enabled = false;
                    this.numericUpDownTrigAlt15.Enabled = false;

                    numericUpDownTrigAlt8.Value = 0;
                    numericUpDownTrigAlt9.Value = 0;
                    numericUpDownTrigAlt10.Value = 0;
                    numericUpDownTrigAlt11.Value = 0;
                    numericUpDownTrigAlt12.Value = 0;
                    numericUpDownTrigAlt13.Value = 0;
                    numericUpDownTrigAlt14.Value = 0;
                    numericUpDownTrigAlt15.Value = 0;
                    if (m_formShown == true)
                    {
                        this.m_changeOfParameter = true;
                    }
                    break;

                // Count 8: controls 1 to 8 are enabled and 9 to 15 are zeroed.
                case 8:
                    this.numericUpDownTrigAlt1.Enabled = true;
                    this.numericUpDownTrigAlt2.Enabled = true;
                    this.numericUpDownTrigAlt3.Enabled = true;
                    this.numericUpDownTrigAlt4.Enabled = true;
                    this.numericUpDownTrigAlt5.Enabled = true;
                    this.numericUpDownTrigAlt6.Enabled = true;
                    this.numericUpDownTrigAlt7.Enabled = true;
                    this.numericUpDownTrigAlt8.Enabled = true;
                    this.numericUpDownTrigAlt9.Enabled = false;
                    this.numericUpDownTrigAlt10.Enabled = false;
                    this.numericUpDownTrigAlt11.Enabled = false;
                    this.numericUpDownTrigAlt12.Enabled = false;
                    this.numericUpDownTrigAlt13.Enabled = false;
                    this.numericUpDownTrigAlt14.Enabled = false;
                    this.numericUpDownTrigAlt15.Enabled = false;

                    numericUpDownTrigAlt9.Value = 0;
                    numericUpDownTrigAlt10.Value = 0;
                    numericUpDownTrigAlt11.Value = 0;
                    numericUpDownTrigAlt12.Value = 0;
                    numericUpDownTrigAlt13.Value = 0;
                    numericUpDownTrigAlt14.Value = 0;
                    numericUpDownTrigAlt15.Value = 0;
                    if (m_formShown == true)
                    {
                        this.m_changeOfParameter = true;
                    }
                    break;

                // Count 9: controls 1 to 9 are enabled and 10 to 15 are zeroed.
                case 9:
                    this.numericUpDownTrigAlt1.Enabled = true;
                    this.numericUpDownTrigAlt2.Enabled = true;
                    this.numericUpDownTrigAlt3.Enabled = true;
                    this.numericUpDownTrigAlt4.Enabled = true;
                    this.numericUpDownTrigAlt5.Enabled = true;
                    this.numericUpDownTrigAlt6.Enabled = true;
                    this.numericUpDownTrigAlt7.Enabled = true;
                    this.numericUpDownTrigAlt8.Enabled = true;
                    this.numericUpDownTrigAlt9.Enabled = true;
                    this.numericUpDownTrigAlt10.Enabled = false;
                    this.numericUpDownTrigAlt11.Enabled = false;
                    this.numericUpDownTrigAlt12.Enabled = false;
                    this.numericUpDownTrigAlt13.Enabled = false;
                    this.numericUpDownTrigAlt14.Enabled = false;
                    this.numericUpDownTrigAlt15.Enabled = false;

                    numericUpDownTrigAlt10.Value = 0;
                    numericUpDownTrigAlt11.Value = 0;
                    numericUpDownTrigAlt12.Value = 0;
                    numericUpDownTrigAlt13.Value = 0;
                    numericUpDownTrigAlt14.Value = 0;
                    numericUpDownTrigAlt15.Value = 0;
                    if (m_formShown == true)
                    {
                        this.m_changeOfParameter = true;
                    }
                    break;

                // Count 10: controls 1 to 10 are enabled and 11 to 15 are zeroed.
                case 10:
                    this.numericUpDownTrigAlt1.Enabled = true;
                    this.numericUpDownTrigAlt2.Enabled = true;
                    this.numericUpDownTrigAlt3.Enabled = true;
                    this.numericUpDownTrigAlt4.Enabled = true;
                    this.numericUpDownTrigAlt5.Enabled = true;
                    this.numericUpDownTrigAlt6.Enabled = true;
                    this.numericUpDownTrigAlt7.Enabled = true;
                    this.numericUpDownTrigAlt8.Enabled = true;
                    this.numericUpDownTrigAlt9.Enabled = true;
                    this.numericUpDownTrigAlt10.Enabled = true;
                    this.numericUpDownTrigAlt11.Enabled = false;
                    this.numericUpDownTrigAlt12.Enabled = false;
                    this.numericUpDownTrigAlt13.Enabled = false;
                    this.numericUpDownTrigAlt14.Enabled = false;
                    this.numericUpDownTrigAlt15.Enabled = false;

                    numericUpDownTrigAlt11.Value = 0;
                    numericUpDownTrigAlt12.Value = 0;
                    numericUpDownTrigAlt13.Value = 0;
                    numericUpDownTrigAlt14.Value = 0;
                    numericUpDownTrigAlt15.Value = 0;
                    if (m_formShown == true)
                    {
                        this.m_changeOfParameter = true;
                    }
                    break;

                // Count 11: controls 1 to 11 are enabled and 12 to 15 are zeroed.
                case 11:
                    this.numericUpDownTrigAlt1.Enabled = true;
                    this.numericUpDownTrigAlt2.Enabled = true;
                    this.numericUpDownTrigAlt3.Enabled = true;
                    this.numericUpDownTrigAlt4.Enabled = true;
                    this.numericUpDownTrigAlt5.Enabled = true;
                    this.numericUpDownTrigAlt6.Enabled = true;
                    this.numericUpDownTrigAlt7.Enabled = true;
                    this.numericUpDownTrigAlt8.Enabled = true;
                    this.numericUpDownTrigAlt9.Enabled = true;
                    this.numericUpDownTrigAlt10.Enabled = true;
                    this.numericUpDownTrigAlt11.Enabled = true;
                    this.numericUpDownTrigAlt12.Enabled = false;
                    this.numericUpDownTrigAlt13.Enabled = false;
                    this.numericUpDownTrigAlt14.Enabled = false;
                    this.numericUpDownTrigAlt15.Enabled = false;

                    numericUpDownTrigAlt12.Value = 0;
                    numericUpDownTrigAlt13.Value = 0;
                    numericUpDownTrigAlt14.Value = 0;
                    numericUpDownTrigAlt15.Value = 0;
                    if (m_formShown == true)
                    {
                        this.m_changeOfParameter = true;
                    }
                    break;

                // Count 12: controls 1 to 12 are enabled and 13 to 15 are zeroed.
                case 12:
                    this.numericUpDownTrigAlt1.Enabled = true;
                    this.numericUpDownTrigAlt2.Enabled = true;
                    this.numericUpDownTrigAlt3.Enabled = true;
                    this.numericUpDownTrigAlt4.Enabled = true;
                    this.numericUpDownTrigAlt5.Enabled = true;
                    this.numericUpDownTrigAlt6.Enabled = true;
                    this.numericUpDownTrigAlt7.Enabled = true;
                    this.numericUpDownTrigAlt8.Enabled = true;
                    this.numericUpDownTrigAlt9.Enabled = true;
                    this.numericUpDownTrigAlt10.Enabled = true;
                    this.numericUpDownTrigAlt11.Enabled = true;
                    this.numericUpDownTrigAlt12.Enabled = true;
                    this.numericUpDownTrigAlt13.Enabled = false;
                    this.numericUpDownTrigAlt14.Enabled = false;
                    this.numericUpDownTrigAlt15.Enabled = false;

                    numericUpDownTrigAlt13.Value = 0;
                    numericUpDownTrigAlt14.Value = 0;
                    numericUpDownTrigAlt15.Value = 0;
                    if (m_formShown == true)
                    {
                        this.m_changeOfParameter = true;
                    }
                    break;

                // Count 13: controls 1 to 13 are enabled, and only 14 and 15 are zeroed.
                case 13:
                    this.numericUpDownTrigAlt1.Enabled = true;
                    this.numericUpDownTrigAlt2.Enabled = true;
                    this.numericUpDownTrigAlt3.Enabled = true;
                    this.numericUpDownTrigAlt4.Enabled = true;
                    this.numericUpDownTrigAlt5.Enabled = true;
                    this.numericUpDownTrigAlt6.Enabled = true;
                    this.numericUpDownTrigAlt7.Enabled = true;
                    this.numericUpDownTrigAlt8.Enabled = true;
                    this.numericUpDownTrigAlt9.Enabled = true;
                    this.numericUpDownTrigAlt10.Enabled = true;
                    this.numericUpDownTrigAlt11.Enabled = true;
                    this.numericUpDownTrigAlt12.Enabled = true;
                    this.numericUpDownTrigAlt13.Enabled = true;
                    this.numericUpDownTrigAlt14.Enabled = false;
                    this.numericUpDownTrigAlt15.Enabled = false;

                    numericUpDownTrigAlt14.Value = 0;
                    numericUpDownTrigAlt15.Value = 0;
                    if (m_formShown == true)
                    {
                        this.m_changeOfParameter = true;
                    }
                    break;

                // Count 14: only control 15 is disabled and zeroed.
                case 14:
                    this.numericUpDownTrigAlt1.Enabled = true;
                    this.numericUpDownTrigAlt2.Enabled = true;
                    this.numericUpDownTrigAlt3.Enabled = true;
                    this.numericUpDownTrigAlt4.Enabled = true;
                    this.numericUpDownTrigAlt5.Enabled = true;
                    this.numericUpDownTrigAlt6.Enabled = true;
                    this.numericUpDownTrigAlt7.Enabled = true;
                    this.numericUpDownTrigAlt8.Enabled = true;
                    this.numericUpDownTrigAlt9.Enabled = true;
                    this.numericUpDownTrigAlt10.Enabled = true;
                    this.numericUpDownTrigAlt11.Enabled = true;
                    this.numericUpDownTrigAlt12.Enabled = true;
                    this.numericUpDownTrigAlt13.Enabled = true;
                    this.numericUpDownTrigAlt14.Enabled = true;
                    this.numericUpDownTrigAlt15.Enabled = false;

                    numericUpDownTrigAlt15.Value = 0;
                    if (m_formShown == true)
                    {
                        this.m_changeOfParameter = true;
                    }
                    break;

                // Count 15: all fifteen controls are enabled. No value is changed, so raising the
                // count to 15 keeps every current value, including stored ones that were loaded
                // while their controls were disabled.
                case 15:
                    this.numericUpDownTrigAlt1.Enabled = true;
                    this.numericUpDownTrigAlt2.Enabled = true;
                    this.numericUpDownTrigAlt3.Enabled = true;
                    this.numericUpDownTrigAlt4.Enabled = true;
                    this.numericUpDownTrigAlt5.Enabled = true;
                    this.numericUpDownTrigAlt6.Enabled = true;
                    this.numericUpDownTrigAlt7.Enabled = true;
                    this.numericUpDownTrigAlt8.Enabled = true;
                    this.numericUpDownTrigAlt9.Enabled = true;
                    this.numericUpDownTrigAlt10.Enabled = true;
                    this.numericUpDownTrigAlt11.Enabled = true;
                    this.numericUpDownTrigAlt12.Enabled = true;
                    this.numericUpDownTrigAlt13.Enabled = true;
                    this.numericUpDownTrigAlt14.Enabled = true;
                    this.numericUpDownTrigAlt15.Enabled = true;

                    if (m_formShown == true)
                    {
                        this.m_changeOfParameter = true;
                    }
                    break;

                // Values outside 0 to 15 change nothing. The count control's range of 0 to 15
                // keeps m_Altitudes[0] within the cases above.
                default:
                    break;
            }
        }


        /// <summary>
        /// Save and close
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonApply_Click(object sender, EventArgs e)
        {
            // Writes m_Altitudes into the caller's array. The form stays open, since nothing here
            // closes it or sets DialogResult.
            SaveSettings();
            // Cleared so that closing right after saving shows no prompt. Any later edit sets it
            // again.
            this.m_changeOfParameter = false;
        }


        /// <summary>
        /// This function bring the activities of the form to an end.
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            // When the form was opened with ShowDialog, assigning DialogResult closes it. That
            // leads to F5Kalt_FormClosed, which prompts to save if m_changeOfParameter is set.
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Wired to Load in InitializeComponent. The body is empty, but removing the method also
        /// means removing that subscription.
        /// </summary>
        private void F5Kalt_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on every count change, including those FillForm triggers. It stores the count
        /// before EnableAltSwitches reads it from m_Altitudes[0].
        /// </summary>
        private void NumberOfFlightsU_ValueChanged1(object sender, EventArgs e)
        {
           // The control's range of 0 to 15 fits a short. This must come before EnableAltSwitches,
           // which switches on this slot.
           m_Altitudes[0] = (short)(this.numericUpDownNumberOfFlightsU.Value);
           EnableAltSwitches();
           if (m_formShown == true)
           {
               this.m_changeOfParameter = true;
           }
        }

        /// <summary>
        /// Mirrors control 1 into m_triggerAltitude1 and m_Altitudes[1]. The (short) cast cannot
        /// overflow, because FillForm caps the control at 32767.
        /// </summary>
        private void numericUpDownTrigAlt_ValueChanged1(object sender, EventArgs e)
        {
            m_triggerAltitude1 = (short)this.numericUpDownTrigAlt1.Value;
            m_Altitudes[1] = (short)(this.m_triggerAltitude1);
            if (m_formShown == true)
            {
                this.m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Same pattern for control 2 and index 2. It also fires when EnableAltSwitches zeroes the
        /// control, so m_Altitudes[2] drops to 0 with it.
        /// </summary>
        private void numericUpDownTrigAlt_ValueChanged2(object sender, EventArgs e)
        {
            m_triggerAltitude2 = (short)this.numericUpDownTrigAlt2.Value;
            m_Altitudes[2] = (short)(this.m_triggerAltitude2);
            if (m_formShown == true)
            {
                this.m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Control 3 feeds index 3. Before Shown the flag stays untouched, so FillForm's loading is
        /// not taken for an edit.
        /// </summary>
        private void numericUpDownTrigAlt_ValueChanged3(object sender, EventArgs e)
        {
            m_triggerAltitude3 = (short)this.numericUpDownTrigAlt3.Value;
            m_Altitudes[3] = (short)(this.m_triggerAltitude3);
            if (m_formShown == true)
            {
                this.m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Control 4 feeds index 4. The value reaches the caller only through SaveSettings.
        /// </summary>
        private void numericUpDownTrigAlt_ValueChanged4(object sender, EventArgs e)
        {
            m_triggerAltitude4 = (short)this.numericUpDownTrigAlt4.Value;
            m_Altitudes[4] = (short)(this.m_triggerAltitude4);
            if (m_formShown == true)
            {
                this.m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Control 5 feeds index 5. m_triggerAltitude5 and m_Altitudes[5] both receive the same
        /// number.
        /// </summary>
        private void numericUpDownTrigAlt_ValueChanged5(object sender, EventArgs e)
        {
            m_triggerAltitude5 = (short)this.numericUpDownTrigAlt5.Value;
            m_Altitudes[5] = (short)(this.m_triggerAltitude5);
            if (m_formShown == true)
            {
                this.m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Control 6 feeds index 6. FillForm's nudge runs this twice, and the second run leaves the
        /// loaded value.
        /// </summary>
        private void numericUpDownTrigAlt_ValueChanged6(object sender, EventArgs e)
        {
            m_triggerAltitude6 = (short)this.numericUpDownTrigAlt6.Value;
            m_Altitudes[6] = (short)(this.m_triggerAltitude6);
            if (m_formShown == true)
            {
                this.m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Control 7 feeds index 7, in the same way as the handlers above.
        /// </summary>
        private void numericUpDownTrigAlt_ValueChanged7(object sender, EventArgs e)
        {
            m_triggerAltitude7 = (short)this.numericUpDownTrigAlt7.Value;
            m_Altitudes[7] = (short)(this.m_triggerAltitude7);
            if (m_formShown == true)
            {
                this.m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Control 8 feeds index 8. Zeroing by EnableAltSwitches for counts below 8 also passes
        /// through here.
        /// </summary>
        private void numericUpDownTrigAlt_ValueChanged8(object sender, EventArgs e)
        {
            m_triggerAltitude8 = (short)this.numericUpDownTrigAlt8.Value;
            m_Altitudes[8] = (short)(this.m_triggerAltitude8);
            if (m_formShown == true)
            {
                this.m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Control 9 feeds index 9. After Shown, any change here sets the save flag.
        /// </summary>
        private void numericUpDownTrigAlt_ValueChanged9(object sender, EventArgs e)
        {
            m_triggerAltitude9 = (short)this.numericUpDownTrigAlt9.Value;
            m_Altitudes[9] = (short)(this.m_triggerAltitude9);
            if (m_formShown == true)
            {
                this.m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Control 10 feeds index 10, in the same way as the handlers above.
        /// </summary>
        private void numericUpDownTrigAlt_ValueChanged10(object sender, EventArgs e)
        {
            m_triggerAltitude10 = (short)this.numericUpDownTrigAlt10.Value;
            m_Altitudes[10] = (short)(this.m_triggerAltitude10);
            if (m_formShown == true)
            {
                this.m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Control 11 feeds index 11, in the same way as the handlers above.
        /// </summary>
        private void numericUpDownTrigAlt_ValueChanged11(object sender, EventArgs e)
        {
            m_triggerAltitude11 = (short)this.numericUpDownTrigAlt11.Value;
            m_Altitudes[11] = (short)(this.m_triggerAltitude11);
            if (m_formShown == true)
            {
                this.m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Control 12 feeds index 12, in the same way as the handlers above.
        /// </summary>
        private void numericUpDownTrigAlt_ValueChanged12(object sender, EventArgs e)
        {
            m_triggerAltitude12 = (short)this.numericUpDownTrigAlt12.Value;
            m_Altitudes[12] = (short)(this.m_triggerAltitude12);
            if (m_formShown == true)
            {
                this.m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Control 13 feeds index 13, in the same way as the handlers above.
        /// </summary>
        private void numericUpDownTrigAlt_ValueChanged13(object sender, EventArgs e)
        {
            m_triggerAltitude13 = (short)this.numericUpDownTrigAlt13.Value;
            m_Altitudes[13] = (short)(this.m_triggerAltitude13);
            if (m_formShown == true)
            {
                this.m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Control 14 feeds index 14. Only a count of 15 keeps control 15, the next one, from being
        /// zeroed.
        /// </summary>
        private void numericUpDownTrigAlt_ValueChanged14(object sender, EventArgs e)
        {
            m_triggerAltitude14 = (short)this.numericUpDownTrigAlt14.Value;
            m_Altitudes[14] = (short)(this.m_triggerAltitude14);
            if (m_formShown == true)
            {
                this.m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Control 15 feeds index 15, the last slot that SaveSettings copies.
        /// </summary>
        private void numericUpDownTrigAlt_ValueChanged15(object sender, EventArgs e)
        {
            m_triggerAltitude15 = (short)this.numericUpDownTrigAlt15.Value;
            m_Altitudes[15] = (short)(this.m_triggerAltitude15);
            if (m_formShown == true)
            {
                this.m_changeOfParameter = true;
            }
        }

        /// <summary>
        /// Wired to the label's Click in InitializeComponent. The body is empty.
        /// </summary>
        private void NumberOfFlights_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Subscribed to FormClosing but empty. The save prompt is handled after closing, in
        /// F5Kalt_FormClosed.
        /// </summary>
        private void F5Kalt_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// Runs after the form has closed, however it was closed, and is the last point where edits
        /// are written back to the caller's array.
        /// </summary>
        private void F5Kalt_FormClosed(object sender, FormClosedEventArgs e)
        {
            // None means no prompt was shown, and the check below treats that like a No.
            DialogResult dialogResult = DialogResult.None;
            if (m_changeOfParameter == true)
            {
                // Both the question and the caption come from the localizer. Only Yes and No are
                // offered.
                dialogResult = MessageBox.Show(this.m_localizator.GetLocalizedText("Do you want to save changed settings to the device?", true), this.m_localizator.GetLocalizedText("Save", true), MessageBoxButtons.YesNo);
            }


            // Yes copies m_Altitudes into the caller's array and leaves the form's DialogResult as
            // it was.
            if (dialogResult == DialogResult.Yes)
            {
                this.SaveSettings();

            }
            else
            {
                // Reached on No and also when there were no pending changes, so DialogResult
                // becomes No in both cases.
                this.DialogResult = DialogResult.No;
            }

        }
    }
}
