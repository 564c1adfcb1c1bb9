/*
 * Defines one shared shell command that starts the configurator executable at a fixed install path
 * and is enabled only while that file exists. The first lambda runs when the button is clicked,
 * and the second is the can-execute check; both read the same path property.
 */
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics;
using System.Windows.Media;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;
using NationalInstruments.Shell.Ribbon;
using NationalInstruments.VeriStand.Design;
using System.IO;


namespace VALRENIX.VS.Configuration
{
    /// <summary>Provides the command for launching the xMove Configurator application.</summary>
    public static class LaunchxMoveConfiguratorCommand
    {
        /// <summary>Gets the VeriStand plug-in command for launching xMove Configurator.</summary>
        public static readonly ICommandEx Command = new ShellRelayCommand(
            (ICommandParameter parameter, ICompositionHost host, DocumentEditSite site) =>
            {
                // Starts the executable as a separate process and returns without waiting for it
                // to exit.
                Process.Start(xMoveConfiguratorPath);
            },
            (ICommandParameter parameter, ICompositionHost host, DocumentEditSite site) =>
            {
                // Enablement depends only on the file existing at that path; the parameter, host
                // and site are ignored.
                return File.Exists(xMoveConfiguratorPath);
            })
        {
            // Label and icon belong to this one static instance, so every place that shows the
            // command shares them.
            UniqueId = "VALRENIX.VS:LaunchxMoveConfigurator",
            LabelTitle = "xMove Configurator",
            SmallImageSource = ResourceHelpers.LoadImage(typeof(LaunchxMoveConfiguratorCommand), "Resources/xMove_Symbol.png")
        };

        /// <summary>
        /// Expression-bodied, so each call returns the same literal path.
        /// </summary>
        private static string xMoveConfiguratorPath => @"C:\Program Files\xMove Configurator\xMoveConfigurator.exe"; 
    }
}
