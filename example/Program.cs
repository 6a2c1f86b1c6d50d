// A caller of the library: creates a node list, calls Init, subscribes to its events, has the
// stand-in control raise a click and an error, and unsubscribes.
namespace Example
{
    using System;
    using StandIn;
    using SymbolIconLib;

    internal static class Program
    {
        private static void Main()
        {
            NodeListBox box = new NodeListBox();
            Console.WriteLine("Init returned " + box.Init());

            // On Windows the runtime creates the provider when the caller subscribes on the control.
            __NodeListBox_Event events = ComStandIn.Events<__NodeListBox_Event>(box);
            __NodeListBox_OnlstNodeClickedEventHandler click = () => Console.WriteLine("OnlstNodeClicked received");
            __NodeListBox_OnErrorEventHandler error = (ref string source, ref int number, ref string message) =>
            {
                Console.WriteLine("OnError received: " + source + " " + number + " " + message);
                message = "handled by the example";
            };
            events.OnlstNodeClicked += click;
            events.OnError += error;

            string errSource = "NodeList", errMessage = "node not found";
            int errNumber = 91;
            ComStandIn.Raise<__NodeListBox>(box, sink => sink.OnlstNodeClicked());
            ComStandIn.Raise<__NodeListBox>(box, sink => sink.OnError(ref errSource, ref errNumber, ref errMessage));
            Console.WriteLine("The control got back: " + errSource + " " + errNumber + " " + errMessage);

            events.OnlstNodeClicked -= click;
            events.OnError -= error;
            Console.WriteLine("Sinks left on the control: " + ComStandIn.Sinks(box));
        }
    }
}
