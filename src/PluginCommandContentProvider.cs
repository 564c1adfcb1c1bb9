/*
 * An exported content provider adds a separator and the launch button to the studio window's tool
 * launcher when the shell builds application content. Weights order the entries, with the
 * separator at 0.9 and the button at 0.91 just after it.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;

using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.Shell.Ribbon;
using NationalInstruments.VeriStand.Configuration;
using NationalInstruments.VeriStand.Design;


namespace VALRENIX.VS.Configuration
{
    /// <summary>
    /// The export lets MEF discover this provider, and the keyword binds it to the studio window.
    /// </summary>
    [ExportPushCommandContent]
    [BindsToKeyword("StudioWindow")]
    public class PluginCommandContentProvider : PushCommandContent
    {
        /// <summary>
        /// Set by MEF composition after construction.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        public override void CreateApplicationContent(ICommandPresentationContext context)
        {
            // Base content is created first, then the tool launcher entries are added.
            base.CreateApplicationContent(context);
            AddToolLauncherContent(context);
        }

        private static void AddToolLauncherContent(ICommandPresentationContext context)
        {
            // Entries added inside this block go to the tool launcher, and the returned scope is
            // disposed when the block ends.
            using (ToolLauncherContentHelpers.AddToolLauncherContent(context))
            {
                VeriStandToolCommands.AddSeparator(context, 0.9);

                // Wraps the shared static command, so its label, icon and enablement check come
                // from there.
                var launchxMoveConfigurator = new ShellCommandInstance(LaunchxMoveConfiguratorCommand.Command)
                {
                    Weight = 0.91
                };
                // The tool launcher visual factory renders the instance as a launcher button.
                context.Add(launchxMoveConfigurator, ToolLauncherContentBuilder.ToolLauncherVisualFactoryInstance);
            }
        }
    }
}
