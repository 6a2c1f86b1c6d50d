/*
 * Bridges COM connection-point events from five event sources (DataTypeTextBox, SymbolTreeBox,
 * NumericUpDown, MachineListBox, NodeListBox) to .NET delegates, and declares the imported
 * coclasses, enums and one dispatch interface of the library. Each event provider wraps a COM
 * object as an IConnectionPointContainer. The first add_ call looks up the connection point for
 * that control's outgoing interface, and every add_ call then creates a fresh sink helper, Advises
 * it and keeps it, with its cookie, in a list shared by all the provider's events. The COM object
 * fires an event by calling the matching method on each advised helper, which forwards the call to
 * the delegate stored in that helper. A remove_ call drops the first helper holding an equal
 * delegate and Unadvises it, and releases the connection point once no helper is left; every add
 * and remove on one provider locks on the provider.
 */
namespace SymbolIconLib
{
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// COM delivers events to this object after Advise. ClassInterfaceType.None means COM reaches
    /// it only through the __DataTypeTextBox interface it implements, and FHidden keeps it out of
    /// type-library browsing.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __DataTypeTextBox_SinkHelper : __DataTypeTextBox
    {
        /// <summary>
        /// Set by add_OnDataTypeChanged just after Advise returns, so it can still be null when an
        /// event arrives; the null check in OnDataTypeChanged covers that window.
        /// </summary>
        public __DataTypeTextBox_OnDataTypeChangedEventHandler m_OnDataTypeChangedDelegate;
        /// <summary>
        /// Cookie that Advise returned for this helper alone; remove_OnDataTypeChanged passes it to
        /// Unadvise to detach exactly this helper and no other.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// The COM source calls this once per advised helper, so three subscriptions mean three
        /// helpers, each running its own delegate once per event.
        /// </summary>
        public void OnDataTypeChanged()
        {
            if (this.m_OnDataTypeChangedDelegate != null)
            {
                this.m_OnDataTypeChangedDelegate();
            }
        }

        /// <summary>
        /// Internal, so helpers are created in this assembly; both fields stay cleared until
        /// add_OnDataTypeChanged fills them.
        /// </summary>
        internal __DataTypeTextBox_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnDataTypeChangedDelegate = null;
        }
    }

    internal sealed partial class __DataTypeTextBox_EventProvider : __DataTypeTextBox_Event, IDisposable
    {
        /// <summary>
        /// Set by the constructor and kept for the provider's life; Init asks it for the connection
        /// point whenever the helper list has gone back to null.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer = null;
        /// <summary>
        /// Null before the first add_ and again after the last helper is removed;
        /// remove_OnDataTypeChanged checks for null before searching it.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers = null;
        /// <summary>
        /// A null value here means nothing is subscribed, and add_OnDataTypeChanged takes it as the
        /// signal to run Init first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint = null;

        /// <summary>
        /// Runs under the lock of add_OnDataTypeChanged and only while the connection point is
        /// null; it fetches the point and starts an empty helper list together.
        /// </summary>
        private void Init()
        {
            // The 16 bytes form the IID given to FindConnectionPoint; the point it finds later
            // receives __DataTypeTextBox_SinkHelper instances through Advise, so this IID and that
            // helper's interface belong together.
            Guid riid = new Guid(new byte[] { 0xf7, 0x1c, 0x68, 0xda, 0x9b, 0xa6, 0x4f, 0x49, 0x91, 0x41, 0x37, 0x3e, 0x0f, 0xe7, 0x28, 0xe7 });
            // The ComTypes signature returns void, so a failing HRESULT, such as a container with
            // no point for this IID, surfaces as an exception and the helper list below is not
            // created.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Every call Advises a brand-new helper, even for a handler already added, so adding one
        /// handler twice makes it run twice per event.
        /// </summary>
        public void add_OnDataTypeChanged(__DataTypeTextBox_OnDataTypeChangedEventHandler handler)
        {
            // Locking on the provider keeps Init, Advise and the list update of one call from
            // interleaving with another add_ or remove_ on the same provider.
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __DataTypeTextBox_SinkHelper helper = new __DataTypeTextBox_SinkHelper();
				int cookie = 0;
				// Advise runs before the delegate is stored, so an event arriving in between finds
				// a null delegate and is dropped; if Advise throws, the helper never enters the
				// list.
				this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnDataTypeChangedDelegate = handler;
                // Keeping the helper lets remove_OnDataTypeChanged find it by its delegate and
                // hand its cookie back to Unadvise.
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes the first helper whose delegate equals the handler; a handler never added, or a
        /// provider whose list is null, leaves every field unchanged.
        /// </summary>
        public void remove_OnDataTypeChanged(__DataTypeTextBox_OnDataTypeChangedEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is read once; the break after RemoveAt ends the loop before this stale
                    // value could index past the shrunken list.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __DataTypeTextBox_SinkHelper helper = (__DataTypeTextBox_SinkHelper) this.m_aEventSinkHelpers[i];
                        // Delegate equality compares target and method, so a handler rebuilt from
                        // the same method on the same object matches the one that was added.
                        if ((helper.m_OnDataTypeChangedDelegate != null) && helper.m_OnDataTypeChangedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count is the size before removal, so count <= 1 means the list is
                            // now empty: with a single subscriber count is 1, the point is
                            // released, both fields return to null and the next add_ runs Init
                            // again.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Casting a COM object to IConnectionPointContainer queries it for that interface and
        /// throws InvalidCastException when it is not supported; no connection point is looked up
        /// until the first add_.
        /// </summary>
        public __DataTypeTextBox_EventProvider(object obj)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)obj;
        }

        /// <summary>
        /// Invoking Finalize through reflection dispatches virtually, so the finalizer of this
        /// instance's type, or object's empty one, runs now; SuppressFinalize then keeps the
        /// collector from running it again.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// One helper class serves all three events of __SymbolTreeBox, but each instance has only the
    /// one delegate its add_ method stored, so calls for the other two events on that instance do
    /// nothing.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __SymbolTreeBox_SinkHelper : __SymbolTreeBox
    {
        /// <summary>
        /// At most one of these three fields is set per helper; each remove_ method tests only its
        /// own field, which is how one shared list tells helpers of different events apart.
        /// </summary>
        public __SymbolTreeBox_AfterSymbolSelectEventHandler m_AfterSymbolSelectDelegate;
        public __SymbolTreeBox_InputSymbolErrorEventHandler m_InputSymbolErrorDelegate;
        public __SymbolTreeBox_OnErrorEventHandler m_OnErrorDelegate;
        /// <summary>
        /// Cookie from the Advise call that attached this helper; any of the three remove_ methods
        /// may hand it to Unadvise.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Runs the AfterSymbolSelect delegate if this helper was created by add_AfterSymbolSelect;
        /// on helpers for the other events the field is null and the call is ignored.
        /// </summary>
        public void AfterSymbolSelect()
        {
            if (this.m_AfterSymbolSelectDelegate != null)
            {
                this.m_AfterSymbolSelectDelegate();
            }
        }

        /// <summary>
        /// Runs the InputSymbolError delegate if set; the COM source calls this on every advised
        /// helper, including those created for other events.
        /// </summary>
        public void InputSymbolError()
        {
            if (this.m_InputSymbolErrorDelegate != null)
            {
                this.m_InputSymbolErrorDelegate();
            }
        }

        /// <summary>
        /// The three arguments go to the handler by reference, so values it writes go back out
        /// through this method's ref parameters to the caller.
        /// </summary>
        public void OnError(ref string errorSource, ref int errorNumber, ref string errorDescription)
        {
            if (this.m_OnErrorDelegate != null)
            {
                this.m_OnErrorDelegate(ref errorSource, ref errorNumber, ref errorDescription);
            }
        }

        /// <summary>
        /// All three delegate slots start null; the add_ method that creates the helper fills
        /// exactly one of them after Advise.
        /// </summary>
        internal __SymbolTreeBox_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_AfterSymbolSelectDelegate = null;
            this.m_InputSymbolErrorDelegate = null;
            this.m_OnErrorDelegate = null;
        }
    }

    internal sealed partial class __SymbolTreeBox_EventProvider : __SymbolTreeBox_Event, IDisposable
    {
        /// <summary>
        /// Kept for the provider's life so Init can look up the connection point again after the
        /// last subscription of any event has been removed.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer = null;
        /// <summary>
        /// Shared by AfterSymbolSelect, InputSymbolError and OnError subscriptions; its size
        /// decides when the connection point is released.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers = null;
        /// <summary>
        /// One connection point carries all three events, since each event is a method of the same
        /// outgoing interface.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint = null;

        /// <summary>
        /// Any of the three add_ methods may call this first; the others then reuse the point and
        /// list it set up.
        /// </summary>
        private void Init()
        {
            // IID of the outgoing interface requested from the container; Advise later hands
            // __SymbolTreeBox_SinkHelper instances to the point found for it.
            Guid riid = new Guid(new byte[] { 0xc4, 0x17, 0x5a, 0x96, 0x91, 0x26, 0xb3, 0x4d, 0xa9, 0xf4, 0xef, 0xf0, 0x48, 0xff, 0xf6, 0x54 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Creates and Advises a helper whose only filled slot is the AfterSymbolSelect delegate.
        /// </summary>
        public void add_AfterSymbolSelect(__SymbolTreeBox_AfterSymbolSelectEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __SymbolTreeBox_SinkHelper helper = new __SymbolTreeBox_SinkHelper();
                int cookie = 0;
                // If Advise fails and throws, nothing has been added to the list yet, so the
                // helper count stays accurate.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_AfterSymbolSelectDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Because all three events share one list, the scan skips helpers made for
        /// InputSymbolError or OnError, whose AfterSymbolSelect slot is null.
        /// </summary>
        public void remove_AfterSymbolSelect(__SymbolTreeBox_AfterSymbolSelectEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __SymbolTreeBox_SinkHelper helper = (__SymbolTreeBox_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_AfterSymbolSelectDelegate != null) && helper.m_AfterSymbolSelectDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // With one AfterSymbolSelect and one OnError subscriber, removing the
                            // AfterSymbolSelect handler sees count 2 and keeps the point for the
                            // OnError helper; the last removal of any event sees count 1 and
                            // releases it.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as add_AfterSymbolSelect, but the new helper carries only the
        /// InputSymbolError delegate.
        /// </summary>
        public void add_InputSymbolError(__SymbolTreeBox_InputSymbolErrorEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __SymbolTreeBox_SinkHelper helper = new __SymbolTreeBox_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_InputSymbolErrorDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one InputSymbolError subscription; if the same handler was added twice, one call
        /// removes only the first matching helper.
        /// </summary>
        public void remove_InputSymbolError(__SymbolTreeBox_InputSymbolErrorEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __SymbolTreeBox_SinkHelper helper = (__SymbolTreeBox_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_InputSymbolErrorDelegate != null) && helper.m_InputSymbolErrorDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // The helper is already out of the list when its cookie goes back to
                            // Unadvise.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same steps as the other add_ methods; the helper carries only the OnError delegate with
        /// its three ref parameters.
        /// </summary>
        public void add_OnError(__SymbolTreeBox_OnErrorEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __SymbolTreeBox_SinkHelper helper = new __SymbolTreeBox_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnErrorDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one OnError subscription; a null handler never matches, because the null check
        /// comes before Equals.
        /// </summary>
        public void remove_OnError(__SymbolTreeBox_OnErrorEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __SymbolTreeBox_SinkHelper helper = (__SymbolTreeBox_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnErrorDelegate != null) && helper.m_OnErrorDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only stores the container; the connection point is looked up on the first subscription
        /// to any of the three events.
        /// </summary>
        public __SymbolTreeBox_EventProvider(object obj)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)obj;
        }

        /// <summary>
        /// Runs the finalizer of this instance's type through virtual dispatch and then suppresses
        /// the collector's own finalizer call.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Receives ValueChanged calls from the COM source through the __NumericUpDown interface it
    /// implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __NumericUpDown_SinkHelper : __NumericUpDown
    {
        /// <summary>
        /// Filled by add_ValueChanged after Advise; compared by remove_ValueChanged to find this
        /// helper.
        /// </summary>
        public __NumericUpDown_ValueChangedEventHandler m_ValueChangedDelegate;
        /// <summary>
        /// Cookie from Advise; stays 0 until Advise returns.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Takes no arguments, so nothing is passed back to the caller; each advised helper runs
        /// its own delegate once.
        /// </summary>
        public void ValueChanged()
        {
            if (this.m_ValueChangedDelegate != null)
            {
                this.m_ValueChangedDelegate();
            }
        }

        internal __NumericUpDown_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ValueChangedDelegate = null;
        }
    }

    internal sealed partial class __NumericUpDown_EventProvider : __NumericUpDown_Event, IDisposable
    {
        /// <summary>
        /// The wrapped COM object; the constructor sets it once and it is not replaced.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer = null;
        private System.Collections.ArrayList m_aEventSinkHelpers = null;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint = null;

        /// <summary>
        /// Looks up the point and starts a new list; runs again after a removal has set both back
        /// to null.
        /// </summary>
        private void Init()
        {
            // IID handed to FindConnectionPoint; the point found receives
            // __NumericUpDown_SinkHelper instances through Advise.
            Guid riid = new Guid(new byte[] { 0x34, 0xeb, 0x7e, 0x12, 0x86, 0x4e, 0x18, 0x4c, 0x89, 0x8d, 0xfa, 0x9d, 0x7f, 0xcd, 0x2c, 0x95 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each handler gets its own helper and its own cookie, so removing one leaves the other
        /// subscriptions advised.
        /// </summary>
        public void add_ValueChanged(__NumericUpDown_ValueChangedEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __NumericUpDown_SinkHelper helper = new __NumericUpDown_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ValueChangedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// A call for a handler that was never added scans the whole list without a match and
        /// changes nothing.
        /// </summary>
        public void remove_ValueChanged(__NumericUpDown_ValueChangedEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    // Read before the loop; the break after the single removal keeps this count
                    // from being used on the shorter list.
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __NumericUpDown_SinkHelper helper = (__NumericUpDown_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_ValueChangedDelegate != null) && helper.m_ValueChangedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // Count was 1 before removal, so no helper is left; releasing the
                            // point here makes the next add_ValueChanged call Init again.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Throws InvalidCastException if the object does not support IConnectionPointContainer.
        /// </summary>
        public __NumericUpDown_EventProvider(object obj)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)obj;
        }

        /// <summary>
        /// The virtual Finalize call runs this instance's finalizer now; SuppressFinalize stops it
        /// from running a second time.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// One helper class for both events of __MachineListBox; each instance holds the delegate of
    /// the single event it was created for.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __MachineListBox_SinkHelper : __MachineListBox
    {
        public __MachineListBox_OnlstMachineClickEventHandler m_OnlstMachineClickDelegate;
        public __MachineListBox_OnErrorEventHandler m_OnErrorDelegate;
        public int m_dwCookie;

        /// <summary>
        /// machineName and machineAddress are passed to the handler by reference, so its writes
        /// return through this method's ref parameters.
        /// </summary>
        public void OnlstMachineClick(ref string machineName, ref string machineAddress)
        {
            if (this.m_OnlstMachineClickDelegate != null)
            {
                this.m_OnlstMachineClickDelegate(ref machineName, ref machineAddress);
            }
        }

        /// <summary>
        /// Forwards the three error values by reference when this helper was created by
        /// add_OnError; otherwise the call is ignored.
        /// </summary>
        public void OnError(ref string errorSource, ref int errorNumber, ref string errorDescription)
        {
            if (this.m_OnErrorDelegate != null)
            {
                this.m_OnErrorDelegate(ref errorSource, ref errorNumber, ref errorDescription);
            }
        }

        internal __MachineListBox_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnlstMachineClickDelegate = null;
            this.m_OnErrorDelegate = null;
        }
    }

    internal sealed partial class __MachineListBox_EventProvider : __MachineListBox_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer = null;
        private System.Collections.ArrayList m_aEventSinkHelpers = null;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint = null;

        /// <summary>
        /// Called by either add_ method while no connection point is held; both events then share
        /// what it sets up.
        /// </summary>
        private void Init()
        {
            // IID of the outgoing interface whose point receives __MachineListBox_SinkHelper
            // instances.
            Guid riid = new Guid(new byte[] { 0xc2, 0x99, 0x0c, 0x65, 0x2d, 0xb8, 0x2f, 0x4a, 0xbf, 0xde, 0x4b, 0x2d, 0xf8, 0x40, 0x69, 0xa1 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Adds a helper with only the OnlstMachineClick delegate; helpers added by add_OnError sit
        /// in the same list.
        /// </summary>
        public void add_OnlstMachineClick(__MachineListBox_OnlstMachineClickEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __MachineListBox_SinkHelper helper = new __MachineListBox_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnlstMachineClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Skips helpers made by add_OnError, whose OnlstMachineClick slot is null, while searching
        /// the shared list.
        /// </summary>
        public void remove_OnlstMachineClick(__MachineListBox_OnlstMachineClickEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __MachineListBox_SinkHelper helper = (__MachineListBox_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnlstMachineClickDelegate != null) && helper.m_OnlstMachineClickDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // With one OnlstMachineClick and two OnError subscribers, this removal
                            // sees count 3 and keeps the point; it is released only when the list
                            // held a single helper.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same sequence as add_OnlstMachineClick, filling only the OnError delegate.
        /// </summary>
        public void add_OnError(__MachineListBox_OnErrorEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __MachineListBox_SinkHelper helper = new __MachineListBox_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnErrorDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes the first helper whose OnError delegate equals the handler and Unadvises its
        /// cookie.
        /// </summary>
        public void remove_OnError(__MachineListBox_OnErrorEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __MachineListBox_SinkHelper helper = (__MachineListBox_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnErrorDelegate != null) && helper.m_OnErrorDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores the container; the first subscription to either event triggers Init.
        /// </summary>
        public __MachineListBox_EventProvider(object obj)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)obj;
        }

        /// <summary>
        /// Runs the finalizer of this instance's type through reflection and then suppresses the
        /// collector's call to it.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// COM calls this helper through __NodeListBox; each instance carries the delegate of one
    /// event, OnError or OnlstNodeClicked.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class __NodeListBox_SinkHelper : __NodeListBox
    {
        public __NodeListBox_OnErrorEventHandler m_OnErrorDelegate;
        public __NodeListBox_OnlstNodeClickedEventHandler m_OnlstNodeClickedDelegate;
        public int m_dwCookie;

        /// <summary>
        /// Error values go to the handler by reference and its changes flow back through these ref
        /// parameters.
        /// </summary>
        public void OnError(ref string errorSource, ref int errorNumber, ref string errorDescription)
        {
            if (this.m_OnErrorDelegate != null)
            {
                this.m_OnErrorDelegate(ref errorSource, ref errorNumber, ref errorDescription);
            }
        }

        /// <summary>
        /// Runs the OnlstNodeClicked delegate if set; helpers created for OnError ignore this call.
        /// </summary>
        public void OnlstNodeClicked()
        {
            if (this.m_OnlstNodeClickedDelegate != null)
            {
                this.m_OnlstNodeClickedDelegate();
            }
        }

        /// <summary>
        /// Both delegate slots start null; the creating add_ method fills one of them after Advise.
        /// </summary>
        internal __NodeListBox_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_OnErrorDelegate = null;
            this.m_OnlstNodeClickedDelegate = null;
        }
    }

    internal sealed partial class __NodeListBox_EventProvider : __NodeListBox_Event, IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer = null;
        private System.Collections.ArrayList m_aEventSinkHelpers = null;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint = null;

        /// <summary>
        /// Sets up the point and list used by both NodeListBox events.
        /// </summary>
        private void Init()
        {
            // IID passed to FindConnectionPoint; Advise hands __NodeListBox_SinkHelper instances
            // to the point it returns.
            Guid riid = new Guid(new byte[] { 0xdf, 0xdd, 0x5f, 0xe2, 0x07, 0x4b, 0xb0, 0x43, 0xb9, 0xba, 0xed, 0x88, 0xf8, 0x4f, 0x7b, 0x70 });
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out this.m_ConnectionPoint);
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Creates, Advises and records a helper that carries only the OnError delegate.
        /// </summary>
        public void add_OnError(__NodeListBox_OnErrorEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __NodeListBox_SinkHelper helper = new __NodeListBox_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnErrorDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one OnError subscription; a helper made for OnlstNodeClicked has a null OnError
        /// slot and is skipped.
        /// </summary>
        public void remove_OnError(__NodeListBox_OnErrorEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __NodeListBox_SinkHelper helper = (__NodeListBox_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnErrorDelegate != null) && helper.m_OnErrorDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates, Advises and records a helper that carries only the OnlstNodeClicked delegate.
        /// </summary>
        public void add_OnlstNodeClicked(__NodeListBox_OnlstNodeClickedEventHandler handler)
        {
            lock (this)
            {
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                __NodeListBox_SinkHelper helper = new __NodeListBox_SinkHelper();
                int cookie = 0;
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_OnlstNodeClickedDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one OnlstNodeClicked subscription and Unadvises its cookie.
        /// </summary>
        public void remove_OnlstNodeClicked(__NodeListBox_OnlstNodeClickedEventHandler handler)
        {
            lock (this)
            {
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        __NodeListBox_SinkHelper helper = (__NodeListBox_SinkHelper) this.m_aEventSinkHelpers[i];
                        if ((helper.m_OnlstNodeClickedDelegate != null) && helper.m_OnlstNodeClickedDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // The point is released only when this helper was the last one in the
                            // shared list, whichever event it served.
                            if (count <= 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the container; no connection point exists until the first add_ call.
        /// </summary>
        public __NodeListBox_EventProvider(object obj)
        {
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)obj;
        }

        /// <summary>
        /// Runs this instance's finalizer now through virtual dispatch, then keeps the collector
        /// from running it again.
        /// </summary>
        public void Dispose()
        {
            typeof(object).GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// ComImport with this Guid makes new NodeListBoxClass() create the COM object of that CLSID;
    /// ComSourceInterfaces names __NodeListBox, the interface the sink helpers implement, as the
    /// one the object fires.
    /// </summary>
    [Guid("F7190B71-8A8E-4958-B88A-A8D8C419F56B")]
    [ComSourceInterfaces("SymbolIconLib.__NodeListBox\0\0")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComImport]
    public class NodeListBoxClass : _NodeListBox, NodeListBox, __NodeListBox_Event
    {
        /// <summary>
        /// InternalCall with a DispId routes this call to the COM object's member with that
        /// dispatch id, the same id _NodeListBox.Init carries, so both reach one member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809349)]
        public virtual extern bool Init();

        /// <summary>
        /// The events of __NodeListBox_Event; the runtime supplies them through the event provider.
        /// </summary>
        public virtual extern event __NodeListBox_OnErrorEventHandler OnError;
        public virtual extern event __NodeListBox_OnlstNodeClickedEventHandler OnlstNodeClicked;
    }

    /// <summary>
    /// Creating this class creates the COM object of this CLSID; its events are fired through
    /// __SymbolTreeBox, which __SymbolTreeBox_SinkHelper implements.
    /// </summary>
    [Guid("6555B8C8-22F6-4384-B85C-B8D351D01593")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("SymbolIconLib.__SymbolTreeBox\0\0")]
    [ComImport]
    public class SymbolTreeBoxClass : _SymbolTreeBox, SymbolTreeBox, __SymbolTreeBox_Event
    {
        /// <summary>
        /// Carries no body; the call goes to the COM member with this dispatch id.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809386)]
        public virtual extern void SetTextDevName();

        /// <summary>
        /// These three events are declared by __SymbolTreeBox_Event, which
        /// __SymbolTreeBox_EventProvider implements with one add_/remove_ pair per event over a
        /// single connection point.
        /// </summary>
        public virtual extern event __SymbolTreeBox_AfterSymbolSelectEventHandler AfterSymbolSelect;
        public virtual extern event __SymbolTreeBox_InputSymbolErrorEventHandler InputSymbolError;
        public virtual extern event __SymbolTreeBox_OnErrorEventHandler OnError;
    }

    /// <summary>
    /// No values are given, so members take 0, 1 and 2 in order: symbol 0, DevAddr 1, non 2;
    /// reordering them changes the numbers COM receives.
    /// </summary>
    [Guid("A3887CE6-7EA3-461F-A8EA-48517D12703D")]
    public enum DevType
    {
        symbol,
        DevAddr,
        non
    }

    [Guid("9ED0C33A-C080-4A3D-AB10-955659AA5B95")]
    public enum DlgModalType
    {
        /// <summary>
        /// Values are explicit; DlgModelessMode is 0, so default(DlgModalType) and any unset field
        /// mean modeless.
        /// </summary>
        DlgModalMode = 1,
        DlgModelessMode = 0
    }

    [Guid("78F5EEC6-93B6-4FB5-BF18-A2EB8F610E79")]
    public enum InputModeType
    {
        /// <summary>
        /// Inp_Both is 0 and therefore the default; Inp_Symbol is 1 and Inp_Device is 2.
        /// </summary>
        Inp_Symbol = 1,
        Inp_Device = 2,
        Inp_Both = 0
    }

    [Guid("16C2F9A9-4949-4348-8900-54DCDE8460BF")]
    public enum SymbolTreeBoxStyleType
    {
        /// <summary>
        /// ElementStyle is 0 and therefore the default value; ArrayStyle is 1.
        /// </summary>
        ArrayStyle = 1,
        ElementStyle = 0
    }

    /// <summary>
    /// Dual and dispatchable, so callers may use the vtable or IDispatch; FNonExtensible marks its
    /// dispatch members as fixed to those described here.
    /// </summary>
    [ComImport, Guid("F532B735-D7D7-4F72-8700-7DD7A8F65F00"), TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface _NodeListBox
    {
        /// <summary>
        /// Shares dispatch id 1610809349 with NodeListBoxClass.Init, so a call through either one
        /// reaches the same COM member.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1610809349)]
        bool Init();
    }
}
