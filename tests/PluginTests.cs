/*
 * Checks that the plug-in adds a separator and the xMove Configurator button to the tool launcher,
 * and that the button follows whether the configurator executable exists.
 */
using System;
using System.IO;
using System.Threading;
using NationalInstruments.Shell;
using VALRENIX.VS.Configuration;
using Xunit;

public class PluginTests
{
    [Fact]
    public void ToolLauncherGetsSeparatorAndButton()
    {
        var host = new ExampleHost();
        // Composition must yield exactly one content, and its Host must be the example host
        // itself.
        Assert.Same(host, Assert.IsType<PluginCommandContentProvider>(Assert.Single(host.CreateStudioWindowContent())).Host);
        Assert.Equal(
            new[] { (0.9, null, true), (0.91, LaunchxMoveConfiguratorCommand.Command, true) },
            host.Entries.ConvertAll(entry => (entry.Item.Weight, entry.Item.Command, entry.ToolLauncher)));
        Assert.StartsWith("[xMove Configurator] icon: True,", host.Entries[1].VisualFactory(host.Entries[1].Item, host));
    }

    [Fact]
    public void ButtonIsEnabledWhileConfiguratorExistsAndStartsIt()
    {
        var command = LaunchxMoveConfiguratorCommand.Command;
        var standIn = AppDomain.CurrentDomain.BaseDirectory + "/../../../../stubs/xMoveConfigurator.sh";
        // A fresh temporary working directory keeps CanExecute false before any files are copied.
        Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.GetTempPath() + Guid.NewGuid()).FullName);
        Assert.False(command.CanExecute(null, null, null));

        Directory.CreateDirectory("/Program Files/xMove Configurator");
        File.Copy(standIn, "/Program Files/xMove Configurator/xMoveConfigurator.exe", true);
        File.Copy(standIn, @"C:\Program Files\xMove Configurator\xMoveConfigurator.exe");
        Assert.True(command.CanExecute(null, null, null));
        command.Execute(null, null, null);
        // Waits up to ten seconds after launching for the log file to appear in the working
        // directory.
        Assert.True(SpinWait.SpinUntil(() => File.Exists("xMoveConfigurator.log"), 10000));
    }
}
