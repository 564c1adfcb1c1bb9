// Stand-in for VeriStand, its shell and program (ExampleHost), and the one WPF type the plug-in uses.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Shell;

namespace System.Windows.Media
{
    /// <summary>
    /// WPF's ImageSource is abstract and carries image data, but this one is an empty concrete
    /// class, so an icon can only be checked for being non-null.
    /// </summary>
    public class ImageSource { }
}

namespace NationalInstruments
{
    public interface ICommandParameter { }

    public class DocumentEditSite { }

    public interface ICommandEx
    {
        string LabelTitle { get; }
        ImageSource SmallImageSource { get; }
        Func<ICommandParameter, ICompositionHost, DocumentEditSite, bool> CanExecute { get; }
        Action<ICommandParameter, ICompositionHost, DocumentEditSite> Execute { get; }
    }

    public static class ResourceHelpers
    {
        public static ImageSource LoadImage(Type type, string path) =>
            type.Assembly.GetManifestResourceInfo(path) == null ? throw new FileNotFoundException(path) : new ImageSource();
    }
}

namespace NationalInstruments.Composition
{
    public interface ICompositionHost { }

    [MetadataAttribute]
    public class BindsToKeywordAttribute(string keyword) : Attribute
    {
        public string Keyword { get; } = keyword;
    }
}

namespace NationalInstruments.Core
{
    public class ShellRelayCommand(
        Action<ICommandParameter, ICompositionHost, DocumentEditSite> execute,
        Func<ICommandParameter, ICompositionHost, DocumentEditSite, bool> canExecute) : ICommandEx
    {
        public string UniqueId { get; set; }
        public string LabelTitle { get; set; }
        public ImageSource SmallImageSource { get; set; }

        public Func<ICommandParameter, ICompositionHost, DocumentEditSite, bool> CanExecute { get; } = canExecute;
        public Action<ICommandParameter, ICompositionHost, DocumentEditSite> Execute { get; } = execute;
    }
}

namespace NationalInstruments.Controls.Shell
{
    public class ExportPushCommandContentAttribute() : ExportAttribute(typeof(PushCommandContent));
}

namespace NationalInstruments.Shell
{
    public class ShellCommandInstance(ICommandEx command)
    {
        public ICommandEx Command { get; } = command;
        public double Weight { get; set; }
    }

    public delegate string VisualFactory(ShellCommandInstance item, ICompositionHost host);

    public interface ICommandPresentationContext
    {
        void Add(ShellCommandInstance item, VisualFactory visualFactory);
    }

    public class PushCommandContent
    {
        public virtual void CreateApplicationContent(ICommandPresentationContext context) { }
    }

    public class ExampleHost : ICompositionHost, ICommandPresentationContext, IDisposable
    {
        internal bool InToolLauncher;

        public List<(ShellCommandInstance Item, VisualFactory VisualFactory, bool ToolLauncher)> Entries { get; } = [];

        public void Add(ShellCommandInstance item, VisualFactory visualFactory) => Entries.Add((item, visualFactory, InToolLauncher));

        public void Dispose() => InToolLauncher = false;

        public List<PushCommandContent> CreateStudioWindowContent()
        {
            var container = new CompositionContainer(new DirectoryCatalog(AppDomain.CurrentDomain.BaseDirectory));
            container.ComposeExportedValue<ICompositionHost>(this);
            var contents = container.GetExports<PushCommandContent, IDictionary<string, object>>()
                .Where(export => export.Metadata.TryGetValue("Keyword", out var keyword) && "StudioWindow".Equals(keyword))
                .Select(export => export.Value).ToList();
            contents.ForEach(content => content.CreateApplicationContent(this));
            return contents;
        }

        public static void Main(string[] args)
        {
            var host = new ExampleHost();
            host.CreateStudioWindowContent();
            foreach (var (item, visualFactory, _) in host.Entries.Where(entry => entry.ToolLauncher).OrderBy(entry => entry.Item.Weight))
            {
                Console.WriteLine($"{item.Weight,-6}{visualFactory(item, host)}");
                var clicked = args.Contains(item.Command?.LabelTitle);
                if (clicked && item.Command.CanExecute(null, host, null))
                {
                    item.Command.Execute(null, host, null);
                }
                else if (clicked)
                {
                    Console.WriteLine("Disabled: nothing runs.");
                }
            }
        }
    }
}

namespace NationalInstruments.Shell.Ribbon
{
    public static class ToolLauncherContentBuilder
    {
        public static readonly VisualFactory ToolLauncherVisualFactoryInstance = (item, host) =>
            $"[{item.Command.LabelTitle}] icon: {item.Command.SmallImageSource != null}, enabled: {item.Command.CanExecute(null, host, null)}";
    }
}

namespace NationalInstruments.VeriStand.Configuration
{
    public static class ToolLauncherContentHelpers
    {
        public static IDisposable AddToolLauncherContent(ICommandPresentationContext context)
        {
            ((ExampleHost)context).InToolLauncher = true;
            return (ExampleHost)context;
        }
    }
}

namespace NationalInstruments.VeriStand.Design
{
    public static class VeriStandToolCommands
    {
        public static void AddSeparator(ICommandPresentationContext context, double weight) =>
            context.Add(new ShellCommandInstance(null) { Weight = weight }, (item, host) => "----------");
    }
}
