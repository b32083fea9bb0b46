/*
 * Gives UI Automation clients a peer for MessageBoxExControl whose class name is the fixed string
 * "MessageBoxExControl".
 */
using System.Windows.Automation.Peers;

namespace SymeNix.FENLEVEL.Melvetra.ClientComponents.CommonControls.MessageBox
{
    internal class MessageBoxExControlAutomationPeer : UIElementAutomationPeer
    {
        public MessageBoxExControlAutomationPeer(MessageBoxExControl owner)
            : base(owner)
        {
        }

        protected override string GetClassNameCore() => "MessageBoxExControl";
    }
}
