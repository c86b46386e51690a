/*
 * Checks the plug-in's XAML views without loading WPF: the view XML is read from the source tree
 * and the view-model members from assembly metadata. The binding test first spreads data-context
 * types. Views whose context is set in code start with a known type, and walking a view records
 * the type under which it hosts another view. These walks repeat until the total count stops
 * growing. A final pass walks each view with each of its types and collects faults. Extension
 * parses markup-extension text, MetadataTypes answers questions about properties, bases and
 * interfaces by full type name, and ViewCheck connects both to the XML.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Metadata;
using System.Reflection.PortableExecutable;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace CytaVik.Tests.Plugin
{
    /// <summary>
    /// The plug-in's XAML views against their view models. WPF types don't load here, so the
    /// view-model members are read from the built assemblies' metadata (System.Reflection.Metadata),
    /// never through reflection on loaded types.
    /// </summary>
    public class ViewBindingTests
    {
        /// <summary>
        /// Views whose DataContext the code sets; every other view takes the type of the
        /// DataTemplate or the parent view that holds it.
        /// </summary>
        private static readonly Dictionary<string, string> SetInCode = new Dictionary<string, string>
        {
            // VWDialog.ShowDialog
            { "CytaVik.QuataBex.UserControls.VWDialogWindow", "CytaVik.QuataBex.VWDialog" },
            // CadLastFeatureExtension.CadSelectFeature
            { "CytaVik.QuataBex.UserControls.FeatureListSelection", "CytaVik.QuataBex.ViewModels.ViewModel_FeatureList" },
            // DesignLineSectionDetailsExtensions.ShowDesignLineSectionDetailsDlg
            { "CytaVik.QuataBex.UserControls.DesignLineSectionDetails", "CytaVik.QuataBex.ViewModels.ViewModel_DesignLineSectionDetails" },
            // AppSettingsExtension.AppSettingsEditor
            { "CytaVik.QuataBex.UserControls.AppSettingsEditor", "PropertyGrid.AppSettingsPropertyGridViewModel" },
            // The graphic settings window and the vector view models ViewModel_GraphicSettings
            // puts in Vector1/Vector2 (declared as ViewModelBase there).
            { "CytaVik.QuataBex.Forms.GraphicSettings", "CytaVik.QuataBex.ViewModels.ViewModel_GraphicSettings" },
            { "CytaVik.QuataBex.Forms.GraphicSettingEdgePoint", "CytaVik.QuataBex.ViewModels.ViewModel_GraphicSettingEdgePoint" },
            { "CytaVik.QuataBex.Forms.GraphicSettingMeasurePointInfo", "CytaVik.QuataBex.ViewModels.ViewModel_GraphicSettingMeasurePointInfo" },
        };

        /// <summary>
        /// Target properties that bind two-way unless told otherwise: their source needs a setter.
        /// </summary>
        private static readonly HashSet<string> TwoWay = new HashSet<string>
        {
            "Text", "IsChecked", "SelectedItem", "SelectedValue", "SelectedIndex", "Value"
        };

        /// <summary>
        /// XAML language namespace, for the x:Class, x:Key and x:Name attributes.
        /// </summary>
        private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        /// <summary>
        /// Each binding of each view names a public property of the view model it is shown with
        /// (a Command binding an ICommand, a two-way binding a settable property) and each
        /// StaticResource a key of its file; the XAML compiler checks neither. Bindings with
        /// ElementName, RelativeSource or Source are skipped; inside an ItemTemplate, a GridView or
        /// a DisplayMemberPath the item type of the ItemsSource is used; a DataContext binding
        /// changes the type for the element and what it holds.
        /// </summary>
        [Fact]
        public void EveryBindingOfTheViewsNamesAMemberOfItsViewModel()
        {
            // Reads two assemblies, the plug-in and the toolkit that holds Point3, so property
            // paths through toolkit types can be followed; types from other assemblies come back
            // Unknown and go unchecked.
            var types = new MetadataTypes(typeof(CytaVik.QuataBex.QuataBex).Assembly.Location, typeof(CytaVik.Toolkit.MathTools.Point3).Assembly.Location);
            var views = new Dictionary<string, XElement>();
            // Every .xaml file below CytaVik.QuataBex/src, found by walking up from the test
            // output folder.
            foreach (string file in Directory.GetFiles(Path.Combine(SourceRoot(), "CytaVik.QuataBex", "src"), "*.xaml", SearchOption.AllDirectories))
            {
                XElement root = XDocument.Load(file).Root;
                // Keyed by x:Class, the CLR name under which other views use this view as an
                // element.
                views[(string)root.Attribute(Xaml + "Class")] = root;
            }
            // Each view starts with an empty set of context types, which the walks then fill.
            var contexts = views.Keys.ToDictionary(v => v, v => new HashSet<string>());
            foreach (var set in SetInCode)
                contexts[set.Key].Add(set.Value);
            // The views in DataTemplates and in other views take their types; repeat until no view
            // gains one, then check each view with each of its types.
            int known;
            // Walks add to the sets while a pass iterates them, hence the ToList copy; ViewCheck
            // gets no faults list during these passes, so nothing is reported yet.
            do
            {
                known = contexts.Sum(c => c.Value.Count);
                foreach (var view in views)
                    foreach (string type in contexts[view.Key].ToList())
                        new ViewCheck(types, views, contexts, null).Walk(view.Value, type, null);
                // Views without a type yet are walked with an unknown context, so the typed
                // DataTemplates inside them still pass types on to nested views.
                foreach (var view in views.Where(v => contexts[v.Key].Count == 0))
                    new ViewCheck(types, views, contexts, null).Walk(view.Value, null, null);
            }
            while (contexts.Sum(c => c.Value.Count) != known);

            var faults = new List<string>();
            foreach (var view in views)
            {
                // Final pass with a faults list. A view with no type is still walked, so explicit
                // DataContext and DataTemplate types inside it are checked.
                var check = new ViewCheck(types, views, contexts, faults) { View = view.Key };
                check.CheckResources(view.Value);
                if (contexts[view.Key].Count == 0)
                    check.Walk(view.Value, null, null);
                foreach (string type in contexts[view.Key])
                    check.Walk(view.Value, type, null);
            }
            // Requires more than 40 views with a type, so the fault check below cannot pass merely
            // because the walks typed almost nothing.
            Assert.True(contexts.Count(c => c.Value.Count > 0) > 40, "views with a view model: " + contexts.Count(c => c.Value.Count > 0));
            Assert.True(faults.Count == 0, string.Join(Environment.NewLine, faults));
        }

        /// <summary>
        /// View models a page never shows by a DataTemplate: the picture view binds the commands of
        /// ViewModel_CADSelectFeature to its buttons.
        /// </summary>
        private static readonly string[] NotShownAsPage =
        {
            "CytaVik.QuataBex.ViewModels.ViewModel_CADSelectFeature",
        };

        /// <summary>
        /// Every view model of a page or a part of one (a ViewModel_VWMP_Base) has a DataTemplate
        /// in the dialog window for its type or a base type; without one WPF shows its type name.
        /// </summary>
        [Fact]
        public void EveryPageViewModelHasADataTemplate()
        {
            // Only the plug-in assembly is read, since the page view models derive there.
            var types = new MetadataTypes(typeof(CytaVik.QuataBex.QuataBex).Assembly.Location);
            XElement window = XDocument.Load(Path.Combine(SourceRoot(), "CytaVik.QuataBex", "src", "UserControls", "VWDialogWindow.xaml")).Root;
            // The DataType of each DataTemplate in the dialog window, turned into a full CLR name
            // through the element's prefix mapping.
            var templated = new HashSet<string>(window.Descendants().Where(e => e.Name.LocalName == "DataTemplate" && e.Attribute("DataType") != null)
                .Select(e => ViewCheck.TypeOf(e, Extension.Parse((string)e.Attribute("DataType")).Positional)));

            // Derived gives each concrete descendant of ViewModel_VWMP_Base with its chain of
            // bases, the type itself first. A type passes when any type in its chain has a
            // template, and bases[0] is the name reported.
            var missing = types.Derived("CytaVik.QuataBex.ViewModels.ViewModel_VWMP_Base")
                .Where(bases => !bases.Any(templated.Contains) && !NotShownAsPage.Contains(bases[0])).Select(bases => bases[0]);

            Assert.Empty(missing);
        }

        private static string SourceRoot()
        {
            // Walks up from the test binaries until a folder contains CytaVik.QuataBex.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "CytaVik.QuataBex")))
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            return dir;
        }

        /// <summary>
        /// Walks one view with the type of its DataContext (null: unknown, nothing checked).
        /// </summary>
        private class ViewCheck
        {
            private readonly MetadataTypes m_Types;
            private readonly Dictionary<string, XElement> m_Views;
            private readonly Dictionary<string, HashSet<string>> m_Contexts;
            /// <summary>
            /// Null during the propagation passes, so Fault records nothing then.
            /// </summary>
            private readonly List<string> m_Faults;

            /// <summary>
            /// Name of the view being checked; it is prefixed to each fault.
            /// </summary>
            public string View;

            public ViewCheck(MetadataTypes types, Dictionary<string, XElement> views, Dictionary<string, HashSet<string>> contexts, List<string> faults)
            {
                m_Types = types;
                m_Views = views;
                m_Contexts = contexts;
                m_Faults = faults;
            }

            /// <summary>
            /// Walks an element and its children, carrying the context type and the item type of
            /// the nearest ItemsSource. A DataTemplate replaces the context with its DataType, or
            /// with the item type passed down when it has none; an element's own DataContext
            /// binding then replaces it again. Every other attribute is checked as a binding. An
            /// element that is itself a plug-in view records the context as one of that view's
            /// types, unless its context is set in code.
            /// </summary>
            public void Walk(XElement element, string context, string itemType)
            {
                string name = element.Name.LocalName;
                if (name == "DataTemplate")
                {
                    string dataType = (string)element.Attribute("DataType");
                    context = dataType != null ? TypeOf(element, Extension.Parse(dataType).Positional) : itemType;
                }
                string items = null;
                var dataContext = element.Attribute("DataContext");
                if (dataContext != null)
                    context = Binding(element, "DataContext", dataContext.Value, context);
                var itemsSource = element.Attribute("ItemsSource");
                // ItemsSource resolves against the context, and its single generic argument
                // becomes the item type for templates below; for example, A.List<B.C> gives B.C.
                if (itemsSource != null)
                    items = m_Types.ItemType(Binding(element, "ItemsSource", itemsSource.Value, context));
                // DataContext and ItemsSource were handled above and are skipped here, so they are
                // not checked twice.
                foreach (var attribute in element.Attributes().Where(a => a.Name != "DataContext" && a.Name != "ItemsSource"))
                {
                    string property = attribute.Name.LocalName;
                    // Member paths resolve against the item type and are never taken as writing.
                    if (property == "DisplayMemberPath" || property == "SelectedValuePath")
                        Member(element, property, items, attribute.Value.Split('.'), false, false);
                    else if (property == "DisplayMemberBinding")
                        Binding(element, property, attribute.Value, itemType);
                    else
                        Binding(element, property, attribute.Value, context);
                }
                string clrType = ClrName(element.Name);
                if (clrType != null && m_Views.ContainsKey(clrType) && context != null && !SetInCode.ContainsKey(clrType))
                    m_Contexts[clrType].Add(context);
                foreach (XElement child in element.Elements())
                {
                    string childName = child.Name.LocalName;
                    // For .ItemTemplate and .View property elements, both the context and the item
                    // type become the items type.
                    if (childName.EndsWith(".ItemTemplate") || childName.EndsWith(".View"))
                        Walk(child, items, items);
                    else if (childName == "Binding" || childName == "MultiBinding")
                        BindingElement(child, element.Name.LocalName, context, null);
                    else
                        Walk(child, context, itemType);
                }
            }

            /// <summary>
            /// A Binding written as an element, in a property element (TextBox.Text) or in a
            /// MultiBinding.
            /// </summary>
            private void BindingElement(XElement binding, string property, string context, string mode)
            {
                // A Binding inside a MultiBinding inherits the MultiBinding's Mode unless it sets
                // its own.
                mode = (string)binding.Attribute("Mode") ?? mode;
                if (binding.Name.LocalName == "MultiBinding")
                {
                    foreach (XElement child in binding.Elements().Where(e => e.Name.LocalName == "Binding"))
                        BindingElement(child, property, context, mode);
                    return;
                }
                // Rebuilds the element's unprefixed attributes as markup text so the same parser
                // checks it. For example, <Binding Path="Name"/> under a TwoWay MultiBinding
                // becomes {Binding Path=Name, Mode=TwoWay}.
                string text = "{Binding " + string.Join(", ", binding.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name.Namespace == XNamespace.None).Select(a => a.Name.LocalName + "=" + a.Value))
                    + (mode != null && binding.Attribute("Mode") == null ? ", Mode=" + mode : "") + "}";
                // Only the part after the last dot is the property: TextBox.Text gives Text, which
                // the TwoWay set knows.
                Binding(binding, property.Substring(property.LastIndexOf('.') + 1), text, context);
                foreach (XElement child in binding.Elements())
                    Walk(child, context, null);
            }

            /// <summary>
            /// Checks a {Binding} value of a property; returns the type it yields (null: unknown).
            /// </summary>
            private string Binding(XElement element, string property, string value, string context)
            {
                // Values that are not bindings, such as plain text or a StaticResource, yield no
                // type.
                if (!value.StartsWith("{Binding"))
                    return null;
                var binding = Extension.Parse(value);
                // Bindings to a source other than the data context can't be typed here.
                if (binding.Named.ContainsKey("ElementName") || binding.Named.ContainsKey("RelativeSource") || binding.Named.ContainsKey("Source"))
                    return null;
                // Path= takes precedence over the positional path.
                string path = binding.Named.TryGetValue("Path", out string named) ? named : binding.Positional;
                // An empty path or "." binds the context itself, so its type passes through
                // unchanged.
                if (string.IsNullOrEmpty(path) || path == ".")
                    return context;
                string mode;
                binding.Named.TryGetValue("Mode", out mode);
                // A binding writes when its Mode says so, or when Mode is absent and the target is
                // in the TwoWay set; TextBlock and Image are the two exceptions.
                bool writes = (mode == null && TwoWay.Contains(property) && element.Name.LocalName != "TextBlock" && element.Name.LocalName != "Image")
                    || mode == "TwoWay" || mode == "OneWayToSource";
                return Member(element, property, context, path.Split('.'), property == "Command", writes);
            }

            /// <summary>
            /// Follows a dotted path one property at a time from type. It gives up with null on an
            /// indexer or parenthesised step and on any type not read here, and it stops with a
            /// fault where a property is missing. On the last step, a Command binding needs an
            /// ICommand and a writing binding needs a public setter. It returns the type of the
            /// last property.
            /// </summary>
            private string Member(XElement element, string property, string type, string[] path, bool command, bool writes)
            {
                for (int i = 0; i < path.Length && type != null; i++)
                {
                    if (path[i].Contains("[") || path[i].Contains("("))
                        return null;
                    var found = m_Types.Property(type, path[i]);
                    if (found == MetadataTypes.Unknown)
                        return null;
                    if (found == null)
                    {
                        Fault(element, property, type + " has no public property " + path[i]);
                        return null;
                    }
                    bool last = i == path.Length - 1;
                    if (last && command && !m_Types.IsCommand(found.Type))
                        Fault(element, property, type + "." + path[i] + " is no ICommand");
                    if (last && writes && !found.CanWrite)
                        Fault(element, property, type + "." + path[i] + " has no public setter for a two-way binding");
                    type = found.Type;
                }
                return type;
            }

            public void CheckResources(XElement root)
            {
                // Keys are collected from the whole file, so a key defined anywhere in it counts,
                // before or after its use.
                var keys = new HashSet<string>(root.DescendantsAndSelf().Select(e => (string)e.Attribute(Xaml + "Key")).Where(k => k != null));
                foreach (var attribute in root.DescendantsAndSelf().SelectMany(e => e.Attributes()))
                    foreach (Match used in Regex.Matches(attribute.Value, @"\{(?:Static|Dynamic)Resource\s+([^},\s]+)"))
                        if (!keys.Contains(used.Groups[1].Value))
                            Fault(attribute.Parent, attribute.Name.LocalName, "resource key " + used.Groups[1].Value + " is defined nowhere in the file");
            }

            private void Fault(XElement element, string property, string message)
            {
                // Fault lines read "View: <Element x:Name> Property: message", with an empty name
                // when the element has none.
                if (m_Faults != null)
                    m_Faults.Add(View + ": <" + element.Name.LocalName + " " + ((string)element.Attribute(Xaml + "Name") ?? "") + "> " + property + ": " + message);
            }

            public static string TypeOf(XElement element, string prefixed)
            {
                // Resolves a prefixed type such as vm:Foo through the element's namespace
                // declarations. Without a colon the default namespace is used, and since colon is
                // -1, Substring(colon + 1) takes the whole text.
                int colon = prefixed.IndexOf(':');
                XNamespace ns = colon < 0 ? element.GetDefaultNamespace() : element.GetNamespaceOfPrefix(prefixed.Substring(0, colon));
                return ClrName(ns + prefixed.Substring(colon + 1));
            }

            private static string ClrName(XName name)
            {
                string ns = name.NamespaceName;
                // Only clr-namespace URIs map to CLR names; other namespaces, such as the WPF
                // presentation one, give null.
                if (!ns.StartsWith("clr-namespace:"))
                    return null;
                // Drops any ;assembly=... part: clr-namespace:A.B;assembly=C with local name D
                // gives A.B.D.
                ns = ns.Substring("clr-namespace:".Length).Split(';')[0];
                return ns + "." + name.LocalName;
            }
        }

        /// <summary>
        /// A markup extension's text: {Name positional, Key=value, ...}, nested braces kept whole.
        /// </summary>
        private class Extension
        {
            public string Positional = "";
            public readonly Dictionary<string, string> Named = new Dictionary<string, string>();

            public static Extension Parse(string text)
            {
                var result = new Extension();
                // Removes the leading brace, and by dropping the last character the closing one;
                // the extension name before the first space is not kept.
                text = text.Trim().TrimStart('{');
                text = text.Substring(0, text.Length - 1);
                int space = text.IndexOf(' ');
                // No space means an extension without arguments, such as {Binding}, which yields
                // an empty Positional and no named values.
                if (space < 0)
                    return result;
                var parts = new List<string>();
                int depth = 0, start = space + 1;
                // Splits on commas only at depth 0, so a nested {...} such as
                // Converter={StaticResource C} stays in one part.
                for (int i = start; i < text.Length; i++)
                {
                    if (text[i] == '{') depth++;
                    else if (text[i] == '}') depth--;
                    else if (text[i] == ',' && depth == 0)
                    {
                        parts.Add(text.Substring(start, i - start));
                        start = i + 1;
                    }
                }
                parts.Add(text.Substring(start));
                foreach (string part in parts.Select(p => p.Trim()))
                {
                    int equals = part.IndexOf('=');
                    // A part with = that doesn't start with a brace is named; anything else is
                    // positional, with the last such part winning. {Binding Name, Mode=TwoWay}
                    // gives Positional Name and Named Mode=TwoWay.
                    if (equals > 0 && !part.StartsWith("{"))
                        result.Named[part.Substring(0, equals).Trim()] = part.Substring(equals + 1).Trim();
                    else
                        result.Positional = part;
                }
                return result;
            }
        }

        /// <summary>
        /// The public properties, base types and interfaces of the types of some assemblies, read
        /// from their metadata. Type names are full names; generic arguments follow in angle brackets.
        /// </summary>
        private class MetadataTypes : ISignatureTypeProvider<string, object>
        {
            /// <summary>
            /// Marker for lookups that can't be answered, told apart from null by reference.
            /// </summary>
            public static readonly Prop Unknown = new Prop();

            public class Prop
            {
                public string Type;
                public bool CanWrite;
            }

            private class TypeData
            {
                public string Base;
                public bool Abstract;
                public List<string> Interfaces = new List<string>();
                public Dictionary<string, Prop> Properties = new Dictionary<string, Prop>();
            }

            /// <summary>
            /// Keyed by the full name that GetTypeFromDefinition builds; nested types use +.
            /// </summary>
            private readonly Dictionary<string, TypeData> m_Types = new Dictionary<string, TypeData>();

            public MetadataTypes(params string[] assemblies)
            {
                foreach (string assembly in assemblies)
                {
                    // Reads each file's metadata without loading the assembly; the PEReader takes
                    // the stream and disposes it with itself.
                    using (var pe = new PEReader(File.OpenRead(assembly)))
                    {
                        MetadataReader reader = pe.GetMetadataReader();
                        foreach (TypeDefinitionHandle handle in reader.TypeDefinitions)
                            Read(reader, handle);
                    }
                }
            }

            private void Read(MetadataReader reader, TypeDefinitionHandle handle)
            {
                TypeDefinition definition = reader.GetTypeDefinition(handle);
                var data = new TypeData();
                // Interfaces and System.Object have a nil base, so Base stays null for them.
                if (!definition.BaseType.IsNil)
                    data.Base = Name(reader, definition.BaseType);
                data.Abstract = (definition.Attributes & TypeAttributes.Abstract) != 0;
                foreach (InterfaceImplementationHandle implementation in definition.GetInterfaceImplementations())
                    data.Interfaces.Add(Name(reader, reader.GetInterfaceImplementation(implementation).Interface));
                foreach (PropertyDefinitionHandle propertyHandle in definition.GetProperties())
                {
                    PropertyDefinition property = reader.GetPropertyDefinition(propertyHandle);
                    PropertyAccessors accessors = property.GetAccessors();
                    // Properties without a public getter are left out, because bindings can't read
                    // them; the setter's visibility decides CanWrite.
                    if (accessors.Getter.IsNil || !IsPublic(reader, accessors.Getter))
                        continue;
                    data.Properties[reader.GetString(property.Name)] = new Prop
                    {
                        Type = property.DecodeSignature(this, null).ReturnType,
                        CanWrite = !accessors.Setter.IsNil && IsPublic(reader, accessors.Setter),
                    };
                }
                m_Types[GetTypeFromDefinition(reader, handle, 0)] = data;
            }

            private static bool IsPublic(MetadataReader reader, MethodDefinitionHandle method)
            {
                // MemberAccessMask isolates the accessibility bits, so only exactly public counts,
                // not internal or protected.
                return (reader.GetMethodDefinition(method).Attributes & MethodAttributes.MemberAccessMask) == MethodAttributes.Public;
            }

            private string Name(MetadataReader reader, EntityHandle handle)
            {
                switch (handle.Kind)
                {
                    case HandleKind.TypeDefinition: return GetTypeFromDefinition(reader, (TypeDefinitionHandle)handle, 0);
                    case HandleKind.TypeReference: return GetTypeFromReference(reader, (TypeReferenceHandle)handle, 0);
                    // Any other handle is taken as a type specification, such as a generic
                    // instantiation used as a base.
                    default: return GetTypeFromSpecification(reader, null, (TypeSpecificationHandle)handle, 0);
                }
            }

            /// <summary>
            /// The property of a type or its bases; Unknown where the type or a base is not read
            /// here (so its members can't be told), null where it has none of that name.
            /// </summary>
            public Prop Property(string type, string name)
            {
                // Walks the base chain by names cut at their first <, ending at System.Object or
                // System.ValueType. A base that isn't read here, or a null one, answers Unknown.
                for (string current = Open(type); current != "System.Object" && current != "System.ValueType"; current = Open(m_Types[current].Base))
                {
                    if (current == null || !m_Types.ContainsKey(current))
                        return Unknown;
                    if (m_Types[current].Properties.TryGetValue(name, out Prop found))
                        return found;
                }
                return null;
            }

            /// <summary>
            /// The types read here that derive from a type, abstract ones left out, each with its
            /// bases read here, itself first.
            /// </summary>
            public IEnumerable<List<string>> Derived(string baseType)
            {
                foreach (var type in m_Types.Where(t => !t.Value.Abstract))
                {
                    var bases = new List<string>();
                    // Builds the chain from the type upward while each base is read here.
                    for (string current = type.Key; current != null && m_Types.ContainsKey(current); current = Open(m_Types[current].Base))
                        bases.Add(current);
                    // Skip(1) leaves the type itself out, so the base type is not listed as its
                    // own descendant.
                    if (bases.Skip(1).Contains(baseType))
                        yield return bases;
                }
            }

            public bool IsCommand(string type)
            {
                // True when the type, or one of its bases read here, is ICommand or lists ICommand
                // among its own interfaces; the walk stops at the first type not read here.
                for (string current = Open(type); current != null; current = m_Types.ContainsKey(current) ? Open(m_Types[current].Base) : null)
                    if (current == "System.Windows.Input.ICommand" || (m_Types.ContainsKey(current) && m_Types[current].Interfaces.Contains("System.Windows.Input.ICommand")))
                        return true;
                return false;
            }

            /// <summary>
            /// The item type of a generic collection of one argument, else null (unknown).
            /// </summary>
            public string ItemType(string type)
            {
                // Only a name ending in > with no comma qualifies: List<A> gives A, while
                // Dictionary<A,B> and null give null.
                if (type == null || !type.EndsWith(">") || type.Contains(","))
                    return null;
                int open = type.IndexOf('<');
                return type.Substring(open + 1, type.Length - open - 2);
            }

            private static string Open(string type)
            {
                // Cuts a name at its first <, so any generic arguments are dropped.
                return type == null || type.IndexOf('<') < 0 ? type : type.Substring(0, type.IndexOf('<'));
            }

            public string GetTypeFromDefinition(MetadataReader reader, TypeDefinitionHandle handle, byte rawTypeKind)
            {
                TypeDefinition definition = reader.GetTypeDefinition(handle);
                string name = reader.GetString(definition.Name);
                TypeDefinitionHandle declaring = definition.GetDeclaringType();
                // Nested types are named Outer+Inner, built from the declaring type's name.
                if (!declaring.IsNil)
                    return GetTypeFromDefinition(reader, declaring, 0) + "+" + name;
                string ns = reader.GetString(definition.Namespace);
                return ns.Length == 0 ? name : ns + "." + name;
            }

            public string GetTypeFromReference(MetadataReader reader, TypeReferenceHandle handle, byte rawTypeKind)
            {
                TypeReference reference = reader.GetTypeReference(handle);
                string name = reader.GetString(reference.Name);
                // A reference scoped by another type reference is a nested type, also named
                // Outer+Inner.
                if (reference.ResolutionScope.Kind == HandleKind.TypeReference)
                    return GetTypeFromReference(reader, (TypeReferenceHandle)reference.ResolutionScope, 0) + "+" + name;
                string ns = reader.GetString(reference.Namespace);
                return ns.Length == 0 ? name : ns + "." + name;
            }

            public string GetTypeFromSpecification(MetadataReader reader, object genericContext, TypeSpecificationHandle handle, byte rawTypeKind)
            {
                return reader.GetTypeSpecification(handle).DecodeSignature(this, genericContext);
            }

            public string GetGenericInstantiation(string genericType, ImmutableArray<string> typeArguments)
            {
                // Cuts the arity suffix from the generic's name and appends the arguments:
                // System.Collections.Generic.List`1 with System.String gives
                // System.Collections.Generic.List<System.String>.
                return genericType.Substring(0, genericType.IndexOf('`') < 0 ? genericType.Length : genericType.IndexOf('`')) + "<" + string.Join(",", typeArguments) + ">";
            }

            /// <summary>
            /// Primitives are named from the enum value: String becomes System.String and Int32
            /// becomes System.Int32.
            /// </summary>
            public string GetPrimitiveType(PrimitiveTypeCode typeCode) { return "System." + typeCode; }
            /// <summary>
            /// Arrays of any shape are named element[]; by-reference, pointer, pinned and modified
            /// forms collapse to their element type, and function pointers to System.IntPtr.
            /// </summary>
            public string GetSZArrayType(string elementType) { return elementType + "[]"; }
            public string GetArrayType(string elementType, ArrayShape shape) { return elementType + "[]"; }
            public string GetByReferenceType(string elementType) { return elementType; }
            public string GetPointerType(string elementType) { return elementType; }
            public string GetPinnedType(string elementType) { return elementType; }
            public string GetModifiedType(string modifier, string unmodifiedType, bool isRequired) { return unmodifiedType; }
            public string GetFunctionPointerType(MethodSignature<string> signature) { return "System.IntPtr"; }
            /// <summary>
            /// Generic parameters print as !!n for methods and !n for types.
            /// </summary>
            public string GetGenericMethodParameter(object genericContext, int index) { return "!!" + index; }
            public string GetGenericTypeParameter(object genericContext, int index) { return "!" + index; }
        }
    }
}
