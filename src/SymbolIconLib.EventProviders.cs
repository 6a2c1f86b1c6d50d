namespace SymbolIconLib
{
    using System;
    using System.Runtime.InteropServices;

    // The other part of each event provider: it joins the public add_X/remove_X methods to the
    // events of the provider's event interface, and holds the finalizer that Dispose runs. C#
    // keeps add_X/remove_X for events a class declares itself, so the events are implemented
    // explicitly.
    internal sealed partial class __DataTypeTextBox_EventProvider
    {
        event __DataTypeTextBox_OnDataTypeChangedEventHandler __DataTypeTextBox_Event.OnDataTypeChanged
        {
            add { this.add_OnDataTypeChanged(value); }
            remove { this.remove_OnDataTypeChanged(value); }
        }

        /// <summary>
        /// Runs once: from Dispose, which then suppresses finalization, or else on the finalizer
        /// thread. It unadvises every sink still in the list and releases the connection point.
        /// </summary>
        ~__DataTypeTextBox_EventProvider()
        {
            try
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint != null)
                    {
                        foreach (__DataTypeTextBox_SinkHelper helper in this.m_aEventSinkHelpers)
                        {
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        }
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    }
                }
            }
            catch (Exception)
            {
                // On the finalizer thread an exception would end the process; the control may
                // already be gone by then.
            }
        }
    }

    internal sealed partial class __SymbolTreeBox_EventProvider
    {
        event __SymbolTreeBox_AfterSymbolSelectEventHandler __SymbolTreeBox_Event.AfterSymbolSelect
        {
            add { this.add_AfterSymbolSelect(value); }
            remove { this.remove_AfterSymbolSelect(value); }
        }

        event __SymbolTreeBox_InputSymbolErrorEventHandler __SymbolTreeBox_Event.InputSymbolError
        {
            add { this.add_InputSymbolError(value); }
            remove { this.remove_InputSymbolError(value); }
        }

        event __SymbolTreeBox_OnErrorEventHandler __SymbolTreeBox_Event.OnError
        {
            add { this.add_OnError(value); }
            remove { this.remove_OnError(value); }
        }

        /// <summary>
        /// Runs once: from Dispose, which then suppresses finalization, or else on the finalizer
        /// thread. It unadvises every sink still in the list and releases the connection point.
        /// </summary>
        ~__SymbolTreeBox_EventProvider()
        {
            try
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint != null)
                    {
                        foreach (__SymbolTreeBox_SinkHelper helper in this.m_aEventSinkHelpers)
                        {
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        }
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    }
                }
            }
            catch (Exception)
            {
                // On the finalizer thread an exception would end the process; the control may
                // already be gone by then.
            }
        }
    }

    internal sealed partial class __NumericUpDown_EventProvider
    {
        event __NumericUpDown_ValueChangedEventHandler __NumericUpDown_Event.ValueChanged
        {
            add { this.add_ValueChanged(value); }
            remove { this.remove_ValueChanged(value); }
        }

        /// <summary>
        /// Runs once: from Dispose, which then suppresses finalization, or else on the finalizer
        /// thread. It unadvises every sink still in the list and releases the connection point.
        /// </summary>
        ~__NumericUpDown_EventProvider()
        {
            try
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint != null)
                    {
                        foreach (__NumericUpDown_SinkHelper helper in this.m_aEventSinkHelpers)
                        {
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        }
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    }
                }
            }
            catch (Exception)
            {
                // On the finalizer thread an exception would end the process; the control may
                // already be gone by then.
            }
        }
    }

    internal sealed partial class __MachineListBox_EventProvider
    {
        event __MachineListBox_OnlstMachineClickEventHandler __MachineListBox_Event.OnlstMachineClick
        {
            add { this.add_OnlstMachineClick(value); }
            remove { this.remove_OnlstMachineClick(value); }
        }

        event __MachineListBox_OnErrorEventHandler __MachineListBox_Event.OnError
        {
            add { this.add_OnError(value); }
            remove { this.remove_OnError(value); }
        }

        /// <summary>
        /// Runs once: from Dispose, which then suppresses finalization, or else on the finalizer
        /// thread. It unadvises every sink still in the list and releases the connection point.
        /// </summary>
        ~__MachineListBox_EventProvider()
        {
            try
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint != null)
                    {
                        foreach (__MachineListBox_SinkHelper helper in this.m_aEventSinkHelpers)
                        {
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        }
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    }
                }
            }
            catch (Exception)
            {
                // On the finalizer thread an exception would end the process; the control may
                // already be gone by then.
            }
        }
    }

    internal sealed partial class __NodeListBox_EventProvider
    {
        event __NodeListBox_OnErrorEventHandler __NodeListBox_Event.OnError
        {
            add { this.add_OnError(value); }
            remove { this.remove_OnError(value); }
        }

        event __NodeListBox_OnlstNodeClickedEventHandler __NodeListBox_Event.OnlstNodeClicked
        {
            add { this.add_OnlstNodeClicked(value); }
            remove { this.remove_OnlstNodeClicked(value); }
        }

        /// <summary>
        /// Runs once: from Dispose, which then suppresses finalization, or else on the finalizer
        /// thread. It unadvises every sink still in the list and releases the connection point.
        /// </summary>
        ~__NodeListBox_EventProvider()
        {
            try
            {
                lock (this)
                {
                    if (this.m_ConnectionPoint != null)
                    {
                        foreach (__NodeListBox_SinkHelper helper in this.m_aEventSinkHelpers)
                        {
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                        }
                        Marshal.ReleaseComObject(this.m_ConnectionPoint);
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                    }
                }
            }
            catch (Exception)
            {
                // On the finalizer thread an exception would end the process; the control may
                // already be gone by then.
            }
        }
    }
}
