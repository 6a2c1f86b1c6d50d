// Stand-in, not the real thing: the part of the Windows host that these machines lack, over the
// native stand-in control in ole32.c (libole32.so, found through LD_LIBRARY_PATH).
namespace StandIn
{
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;

    public static class ComStandIn
    {
        [DllImport("ole32.dll")] private static extern IntPtr StandInControl(ref Guid source);
        [DllImport("ole32.dll")] private static extern int StandInSinkCount(IntPtr control);
        [DllImport("ole32.dll")] private static extern IntPtr StandInSink(IntPtr control, int index);
        [DllImport("ole32.dll")] private static extern int StandInPointRefs(IntPtr control);
        [DllImport("ole32.dll")] private static extern int StandInCalls(IntPtr control);

        /// <summary>A stand-in control whose one connection point serves the given source interface.</summary>
        public static object Control(Guid source)
        {
            IntPtr unknown = StandInControl(ref source);
            try { return Marshal.GetObjectForIUnknown(unknown); }
            finally { Marshal.Release(unknown); }
        }

        /// <summary>
        /// What the Windows runtime does when a caller subscribes on a control: it creates the
        /// provider that the event interface names, over the control.
        /// </summary>
        public static TEvent Events<TEvent>(object control)
        {
            return (TEvent) Activator.CreateInstance(typeof(TEvent).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider, control);
        }

        /// <summary>Raises an event as the control does: calls the source interface on each advised sink.</summary>
        public static void Raise<TSource>(object control, Action<TSource> call)
        {
            Read(control, unknown =>
            {
                for (int i = 0; i < StandInSinkCount(unknown); i++)
                {
                    call((TSource) Marshal.GetObjectForIUnknown(StandInSink(unknown, i)));
                }
                return 0;
            });
        }

        public static int Sinks(object control) { return Read(control, StandInSinkCount); }

        /// <summary>References held on the control's connection point; 0 once it is released.</summary>
        public static int PointRefs(object control) { return Read(control, StandInPointRefs); }

        /// <summary>Calls made on the control's default interface.</summary>
        public static int Calls(object control) { return Read(control, StandInCalls); }

        private static int Read(object control, Func<IntPtr, int> read)
        {
            IntPtr unknown = Marshal.GetIUnknownForObject(control);
            try { return read(unknown); }
            finally { Marshal.Release(unknown); }
        }
    }
}
