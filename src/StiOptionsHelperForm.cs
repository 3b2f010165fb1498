/*
 * Shows the nested public classes of StiOptions as a tree and lets the user edit their static
 * options in a PropertyGrid, save changed values to XML, load them back and view C# or VB code
 * that sets them. Build walks the nested types by reflection and tags each tree node with its full
 * nested type name. Selecting a node passes that name to CheckPropertyGrid, which emits a
 * look-alike instance type, caches it per name, fills it from the static values and shows it; grid
 * edits go back to the statics through SetNewValue. Saving and code generation both walk the same
 * classes and keep only values that CheckAttributes reports as changed. The changedCSharp and
 * changedVB flags make each code tab rebuild its text only after an edit or a load.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Drawing;
using System.Xml;
using System.IO;
using System.Text;
using System.Threading;
using System.Globalization;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

using Stimulsoft.Report;
using Stimulsoft.Report.Helpers;
using Stimulsoft.Report.Helper;
using Stimulsoft.Base.Localization;
using Stimulsoft.Base;
using Stimulsoft.Base.Serializing;

namespace OptionsHelper
{
	/// <summary>
	/// Handlers share this state: lastType names the class shown in the grid, types caches emitted
	/// types by class name, and items lists every class node so that search can scan them.
	/// </summary>
	public class StiOptionsHelperForm : Form
	{
        #region VBCSharpHelper

        /// <summary>
        /// Turns a language flag into literal text for generated code: false selects the VB tokens
        /// and true selects the C# ones, in every getter below.
        /// </summary>
        private static class VBCSharpHelper
        {
            private static class VB
            {
                public static string trueStr = "True";
                public static string falseStr = "False";
                public static string nullStr = "Nothing";
                public static string newStr = "New";
                /// <summary>
                /// A VB statement ends at the line break alone, while the C# ending adds the
                /// semicolon before the break.
                /// </summary>
                public static string endLine = "\r\n";
                public static string floatStr = "F";
                /// <summary>
                /// A VB double literal takes no suffix, so 1.5 is written as 1.5 in VB and as 1.5d
                /// in C#.
                /// </summary>
                public static string doubleStr = string.Empty;
                public static string methodStart = "Private Sub InitializeOptions()\r\n";
                public static string methodEnd = "End Sub";
                /// <summary>
                /// VB marks a char literal with a trailing c, so 'a' is written as "a"c.
                /// </summary>
                public static string charFormat = "\"{0}\"c";
            }
            private static class CSharp
            {
                public static string trueStr = "true";
                public static string falseStr = "false";
                public static string nullStr = "null";
                public static string newStr = "new";
                public static string endLine = ";\r\n";
                public static string floatStr = "f";
                public static string doubleStr = "d";
                public static string methodStart = "private void InitializeOptions()\r\n{\r\n";
                public static string methodEnd = "}";
                public static string charFormat = "'{0}'";
            }

            /// <summary>
            /// Folds GetTrue and GetFalse into one call, so a runtime bool maps straight to the
            /// keyword of the chosen language.
            /// </summary>
            public static string GetBool(bool isCSharp, bool value)
            {
                if (value)
                {
                    if (!isCSharp)
                        return VBCSharpHelper.VB.trueStr;
                    else
                        return VBCSharpHelper.CSharp.trueStr;
                }
                else
                {
                    if (!isCSharp)
                        return VBCSharpHelper.VB.falseStr;
                    else
                        return VBCSharpHelper.CSharp.falseStr;
                }
            }
            public static string GetTrue(bool isCSharp)
            {
                if (!isCSharp)
                    return VBCSharpHelper.VB.trueStr;
                else
                    return VBCSharpHelper.CSharp.trueStr;
            }
            public static string GetFalse(bool isCSharp)
            {
                if (!isCSharp)
                    return VBCSharpHelper.VB.falseStr;
                else
                    return VBCSharpHelper.CSharp.falseStr;
            }
            public static string GetNull(bool isCSharp)
            {
                if (!isCSharp)
                    return VBCSharpHelper.VB.nullStr;
                else
                    return VBCSharpHelper.CSharp.nullStr;
            }
            public static string GetNew(bool isCSharp)
            {
                if (!isCSharp)
                    return VBCSharpHelper.VB.newStr;
                else
                    return VBCSharpHelper.CSharp.newStr;
            }
            public static string GetEndLine(bool isCSharp)
            {
                if (!isCSharp)
                    return VBCSharpHelper.VB.endLine;
                else
                    return VBCSharpHelper.CSharp.endLine;
            }
            public static string GetFloat(bool isCSharp)
            {
                if (!isCSharp)
                    return VBCSharpHelper.VB.floatStr;
                else
                    return VBCSharpHelper.CSharp.floatStr;
            }
            public static string GetDouble(bool isCSharp)
            {
                if (!isCSharp)
                    return VBCSharpHelper.VB.doubleStr;
                else
                    return VBCSharpHelper.CSharp.doubleStr;
            }
            public static string GetMethodStart(bool isCSharp)
            {
                if (!isCSharp)
                    return VBCSharpHelper.VB.methodStart;
                else
                    return VBCSharpHelper.CSharp.methodStart;
            }
            public static string GetMethodEnd(bool isCSharp)
            {
                if (!isCSharp)
                    return VBCSharpHelper.VB.methodEnd;
                else
                    return VBCSharpHelper.CSharp.methodEnd;
            }
            /// <summary>
            /// The char is placed into the language's format without escaping, so 'x' becomes "x"c
            /// in VB and 'x' in C#.
            /// </summary>
            public static string GetChar(bool isCSharp, char value)
            {
                if (!isCSharp)
                    return string.Format(VBCSharpHelper.VB.charFormat, value);
                else
                    return string.Format(VBCSharpHelper.CSharp.charFormat, value);
            }
            /// <summary>
            /// VB doubles a quote inside a string; C# escapes it and the backslash.
            /// </summary>
            public static string GetString(bool isCSharp, string value)
            {
                // value must not be null here, because Replace is called on it; WriteCode writes
                // the null keyword before it reaches this point. For example, the text a"b becomes
                // "a""b" in VB and "a\"b" in C#.
                if (!isCSharp)
                    return "\"" + value.Replace("\"", "\"\"") + "\"";
                else
                    return "\"" + value.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
            }
        }

        #endregion

        #region itemHelper

        /// <summary>
        /// One record per class node made by Build; isRoot marks the StiOptions root, which has no
        /// Tag and is skipped by search.
        /// </summary>
        private class itemHelper
        {
            public string text;
            public TreeNode node;
            public bool isRoot;

            public itemHelper(string text, TreeNode node) :
                this(text, node, false)
            { }

            public itemHelper(string text, TreeNode node, bool isRoot)
            {
                this.text = text;
                this.node = node;
                this.isRoot = isRoot;
            }
        }

        #endregion

        #region MemberInfoComparer

        /// <summary>
        /// Sorts members by name so that the tree and the top level of generated code list classes
        /// alphabetically.
        /// </summary>
        public class MemberInfoComparer : IComparer<MemberInfo>
        {
            #region IComparer<MemberInfo> Members

            public int Compare(MemberInfo x, MemberInfo y)
            {
                // string.CompareTo compares with the current culture, so the order can differ
                // between cultures for names that differ only in case or accents.
                return x.Name.CompareTo(y.Name);
            }
            #endregion
        }

        #endregion

        #region Fields
        /// <summary>
        /// Header node in tvFind under which search results are added; its children are cleared
        /// before every search.
        /// </summary>
        private TreeNode propertiesFound;
        /// <summary>
        /// Maps a full nested type name such as "Stimulsoft.Report.StiOptions+A" to its emitted
        /// grid type; created on first use.
        /// </summary>
        private Hashtable types;
        /// <summary>
        /// Full name of the class whose grid object is shown; null means the grid is empty, and
        /// clearing it forces the next CheckPropertyGrid to rebuild the object.
        /// </summary>
        private string lastType = null;
        /// <summary>
        /// Both flags start true, so the first visit to each code tab generates its text.
        /// </summary>
        private bool changedCSharp = true;
        private bool changedVB = true;
        /// <summary>
        /// Typed as Control because it holds either a reflected SyntaxEdit or a plain TextBox,
        /// depending on what the constructor could create.
        /// </summary>
        private Control CSharpSyntaxEditor;
        private Control VBSyntaxEditor;
        private List<itemHelper> items;
        /// <summary>
        /// Lower-cased search text, set only while ProcessFindElement runs its loop and read by
        /// FindProperty.
        /// </summary>
        public string textFind;
        #endregion

        #region Localize
        /// <summary>
        /// Replaces the designer's English captions with localized strings; the code tabs keep a
        /// language prefix before the localized word.
        /// </summary>
        private void Localize()
        {
            ciExpandAll.Text = StiLocalization.Get("Report", "ExpandAll");
            ciCollapseAll.Text = StiLocalization.Get("Report", "CollapseAll");
            biOpen.Text = StiLocalization.Get("Buttons", "Open");
            biSave.Text = StiLocalization.Get("Buttons", "Save");
            biClose.Text = StiLocalization.Get("Buttons", "Close");
            tiProperties.Text = StiLocalization.Get("Panels", "Properties");
            tiVBCode.Text = "VB " + StiLocalization.Get("FormDesigner", "Code");
            tiCSharpCode.Text = "CSharp " + StiLocalization.Get("FormDesigner", "Code");
            btFind.Text = StiLocalization.Get("Editor", "Find");
        }
        #endregion

        #region Load\Save
        /// <summary>
        /// Rebuilds the whole class tree from the current StiOptions types; it runs at construction
        /// and again after a file is loaded. items is cleared first so that search never sees nodes
        /// from an earlier build.
        /// </summary>
        private void Build()
        {
            items.Clear();
            tvProperties.SuspendLayout();

            TreeNode root = new TreeNode(@"StiOptions", 0, 0);
            items.Add(new itemHelper(@"StiOptions", root, true));

            var type = typeof(StiOptions);
            // Passing only Public, without Instance or Static, leaves out fields, methods and
            // properties, so the list holds the public nested types.
            List<MemberInfo> miList = new List<MemberInfo>(type.GetMembers(BindingFlags.Public));
            miList.Sort(new MemberInfoComparer());

            foreach (MemberInfo mi in miList)
            {
                if (mi.DeclaringType.IsClass)
                {
                    // BuildClass joins the parent name and member name with '+', the reflection
                    // form for nested types, e.g. "Stimulsoft.Report.StiOptions+A".
                    BuildClass(@"Stimulsoft.Report.StiOptions", mi.Name, root);
                }
            }

            root.Expand();
            // The old tree is swapped for the finished one inside the Suspend/ResumeLayout pair,
            // so the view is redrawn once rather than per node.
            tvProperties.Nodes.Clear();
            tvProperties.Nodes.Add(root);

            tvProperties.ResumeLayout();
        }

        /// <summary>
        /// Adds one node per nested class and recurses into its own nested classes. Tag holds the
        /// full nested name that CheckPropertyGrid, FindProperty and AddSearch read. The node joins
        /// the tree only if it kept a child or owns a static property marked StiSerializable, so a
        /// class like A+B with neither is dropped, though its record stays in items.
        /// </summary>
        private void BuildClass(string parentType, string typeStr, TreeNode parentNode)
        {
            string fullTypeStr = string.Format(@"{0}+{1}", parentType, typeStr);
            string fullName = string.Format(@"{0}, Stimulsoft.Report, {1}", fullTypeStr, "Version=2014.1.1900.0, Culture=neutral, PublicKeyToken=ebe6666cba19647a");
            // When no type loads under this assembly-qualified name, the class and all its
            // children are skipped.
            Type type = StiTypeFinder.GetType(fullName);

            if (type != null)
            {
                // Starts true and flips at the first static property carrying
                // StiSerializableAttribute; the loop stops there because one is enough.
                bool notSerializable = true;
                TreeNode node = new TreeNode(typeStr, 0, 0);
                items.Add(new itemHelper(typeStr, node));
                node.Tag = fullTypeStr;

                #region Child
                // Children are built before the decision at the end, so a class with no options of
                // its own is still kept when some nested class was kept.
                List<MemberInfo> miList = new List<MemberInfo>(type.GetMembers(BindingFlags.Public));
                miList.Sort(new MemberInfoComparer());

                foreach (MemberInfo mi in miList)
                {
                    if (mi.DeclaringType.IsClass)
                    {
                        BuildClass(fullTypeStr, mi.Name, node);
                    }
                }
                #endregion

                #region Properties
                PropertyInfo[] myPropertyInfo;
                myPropertyInfo = type.GetProperties(BindingFlags.Public | BindingFlags.Static);
                for (int i = 0; i < myPropertyInfo.Length; i++)
                {
                    object[] attrs = myPropertyInfo[i].GetCustomAttributes(typeof(StiSerializableAttribute), false);
                    if (attrs.Length > 0)
                    {
                        notSerializable = false;
                        break;
                    }
                }

                if (node.Nodes.Count > 0 || !notSerializable)
                {
                    parentNode.Nodes.Add(node);
                }
                #endregion
            }
        }

        /// <summary>
        /// Loads the grid for the class named by a tree node's Tag; a null name, from the root or
        /// the found-results header, empties the grid. Reselecting the same class keeps the object
        /// already shown, while a different class gets a new object filled with the current static
        /// values.
        /// </summary>
        private void CheckPropertyGrid(string classType)
        {
            if (classType == null)
            {
                propertyGrid1.SelectedObject = null;
                lastType = null;
                return;
            }

            if (classType != lastType)
            {
                lastType = classType;

                Type customType = GetCustomType(lastType);

                // The emitted type defines no constructor, so Reflection.Emit gives it a public
                // parameterless one and CreateInstance can use it.
                object customObject = Activator.CreateInstance(customType);

                SetActualValues(customObject, lastType);

                propertyGrid1.SelectedObject = customObject;
            }
        }

        /// <summary>
        /// Copies each static value of the real option class into the same-named property of the
        /// grid object. Every emitted property copies a name from the base type, so GetProperty
        /// finds a match for each.
        /// </summary>
        private void SetActualValues(object customObject, string baseTypeStr)
        {
            Type baseType = StiTypeFinder.GetType(string.Format(@"{0}, Stimulsoft.Report, {1}", baseTypeStr, "Version=2014.1.1900.0, Culture=neutral, PublicKeyToken=ebe6666cba19647a"));
            Type customType = customObject.GetType();

            var customInfos = customType.GetProperties();

            foreach (var prop in customInfos)
            {
                var pi = baseType.GetProperty(prop.Name);
                // A null target reads the static property.
                var value = pi.GetValue(null, null);
                prop.SetValue(customObject, value, null);
            }
        }

        /// <summary>
        /// Writes one grid edit back to the static property of the class currently shown; it does
        /// nothing when no class is selected.
        /// </summary>
        private void SetNewValue(string customPropertyName, object newValue)
        {
            if (string.IsNullOrEmpty(lastType))
                return;

            Type baseType = StiTypeFinder.GetType(string.Format(@"{0}, Stimulsoft.Report, {1}", lastType, "Version=2014.1.1900.0, Culture=neutral, PublicKeyToken=ebe6666cba19647a"));

            // Works because the emitted property carries the same name as the static one it
            // mirrors, which the grid reports as the item label.
            PropertyInfo pi = baseType.GetProperty(customPropertyName);
            pi.SetValue(null, newValue, null);
        }

        /// <summary>
        /// Each base type is emitted at most once per form, since every CreateCustomType call
        /// defines a new dynamic assembly.
        /// </summary>
        private Type GetCustomType(string baseTypeStr)
        {
            if (types == null)
            {
                types = new Hashtable();
            }

            Type customType = null;

            if (!types.ContainsKey(baseTypeStr))
            {
                customType = CreateCustomType(baseTypeStr);

                types.Add(baseTypeStr, customType);
            }
            else
            {
                customType = types[baseTypeStr] as Type;
            }

            return customType;
        }

        /// <summary>
        /// Emits a public instance type mirroring the StiSerializable static properties of the
        /// named class, so the PropertyGrid, which edits instances, can show them. Each option gets
        /// a private field "_Name" and a property whose accessors only read and write that field.
        /// Default value, description and category are copied so the grid groups, describes and
        /// bolds values as the real class would.
        /// </summary>
        private Type CreateCustomType(string baseTypeStr)
        {
            AssemblyName assemblyName = new AssemblyName("StiAssembly");
            // Run access keeps the dynamic assembly in memory only.
            AssemblyBuilder assemblyBuilder = Thread.GetDomain().DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run);
            ModuleBuilder moduleBuilder = assemblyBuilder.DefineDynamicModule("StiModule");
            TypeBuilder tb = moduleBuilder.DefineType(baseTypeStr, TypeAttributes.Public);

            MethodAttributes atr = MethodAttributes.Public | MethodAttributes.HideBySig;

            Type baseType = StiTypeFinder.GetType(string.Format(@"{0}, Stimulsoft.Report, {1}", baseTypeStr, "Version=2014.1.1900.0, Culture=neutral, PublicKeyToken=ebe6666cba19647a"));
            var infos = baseType.GetProperties(BindingFlags.Public | BindingFlags.Static);

            foreach (var prop in infos)
            {
                int i = 0;
                bool notSerializable = true;
                // Inherited attributes are included here, unlike the check in BuildClass, which
                // passes false.
                var attrs = prop.GetCustomAttributes(true);
                DefaultValueAttribute defaultValue = null;
                DescriptionAttribute description = null;
                CategoryAttribute category = null;
                for (; i < attrs.Length; i++)
                {
                    if (attrs[i] is StiSerializableAttribute)
                        notSerializable = false;
                    else if (attrs[i] is DefaultValueAttribute)
                        defaultValue = attrs[i] as DefaultValueAttribute;
                    else if (attrs[i] is DescriptionAttribute)
                        description = attrs[i] as DescriptionAttribute;
                    else if (attrs[i] is CategoryAttribute)
                        category = attrs[i] as CategoryAttribute;
                }
                // Options without StiSerializableAttribute get no member, so the grid and the
                // search never see them.
                if (!notSerializable)
                {
                    string name = prop.Name;

                    #region Logic
                    FieldBuilder fb = tb.DefineField("_" + name, prop.PropertyType, FieldAttributes.Private);
                    PropertyBuilder pb =
                        tb.DefineProperty(name, PropertyAttributes.None, prop.PropertyType, new Type[] { prop.PropertyType });
                    // The accessor names do not tie them to the property; SetGetMethod and
                    // SetSetMethod below make the link.
                    MethodBuilder getMethod =
                        tb.DefineMethod("get_value", atr, prop.PropertyType, Type.EmptyTypes);
                    MethodBuilder setMethod =
                        tb.DefineMethod("set_value", atr, null, new Type[] { prop.PropertyType });

                    #region Attribute
                    if (defaultValue != null)
                    {
                        // The DefaultValueAttribute constructor is looked up by the property's own
                        // type, or the (object) one for an enum, so the copy holds the enum value
                        // itself. It is then called with the original default value. A type with no
                        // constructor of its own, such as Size, goes through the (Type, string) one
                        // with the default as invariant text, which the attribute converts back.
                        var constructor = typeof(DefaultValueAttribute).GetConstructor(BindingFlags.Public | BindingFlags.Instance | BindingFlags.ExactBinding, null, new Type[] { prop.PropertyType.IsEnum ? typeof(object) : prop.PropertyType }, null);
                        var attrBuilder = constructor != null ? new CustomAttributeBuilder(constructor, new object[] { defaultValue.Value }) :
                            new CustomAttributeBuilder(typeof(DefaultValueAttribute).GetConstructor(new Type[] { typeof(Type), stringType }),
                                new object[] { prop.PropertyType, TypeDescriptor.GetConverter(prop.PropertyType).ConvertToInvariantString(defaultValue.Value) });
                        pb.SetCustomAttribute(attrBuilder);
                    }
                    // Copying the description fills the help panel under the grid with the text of
                    // the real option.
                    if (description != null)
                    {
                        var constructor = typeof(DescriptionAttribute).GetConstructor(new Type[] { stringType });
                        var attrBuilder = new CustomAttributeBuilder(constructor, new object[] { description.Description });
                        pb.SetCustomAttribute(attrBuilder);
                    }
                    // Copying the category lets the grid group the copied options the same way as
                    // the real ones.
                    if (category != null)
                    {
                        var constructor = typeof(CategoryAttribute).GetConstructor(new Type[] { stringType });
                        var attrBuilder = new CustomAttributeBuilder(constructor, new object[] { category.Category });
                        pb.SetCustomAttribute(attrBuilder);
                    }
                    #endregion

                    //get
                    ILGenerator generator = getMethod.GetILGenerator();
                    // Getter body: push this, load the backing field from it, return that value.
                    generator.Emit(OpCodes.Ldarg_0);
                    generator.Emit(OpCodes.Ldfld, fb);
                    generator.Emit(OpCodes.Ret);

                    //set
                    ILGenerator setGen = setMethod.GetILGenerator();
                    // Setter body: push this, push the incoming value, store it into the backing
                    // field.
                    setGen.Emit(OpCodes.Ldarg_0);
                    setGen.Emit(OpCodes.Ldarg_1);
                    setGen.Emit(OpCodes.Stfld, fb);
                    setGen.Emit(OpCodes.Ret);
                    
                    pb.SetGetMethod(getMethod);
                    pb.SetSetMethod(setMethod);
                    #endregion
                }
            }
            
            // CreateType finishes the type; after this the builder accepts no further members.
            return tb.CreateType();
        }

        /// <summary>
        /// Writes a root StiOptionsHelper element holding one element per changed option. The
        /// thread culture is set to en-US while writing, so ToString in WriteProperty gives
        /// culture-fixed text, e.g. 1.5 rather than 1,5 under a German culture, and the finally
        /// block restores the old culture even when writing throws.
        /// </summary>
        private void SaveOptions(Stream stream)
        {
            var oldCI = Thread.CurrentThread.CurrentCulture;
            try
            {
                // The false argument ignores any user overrides of the en-US number and date
                // settings.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US", false);

                XmlTextWriter tw = new XmlTextWriter(stream, Encoding.UTF8);
                tw.Formatting = Formatting.Indented;
                // The true argument adds standalone="yes" to the XML declaration.
                tw.WriteStartDocument(true);
                tw.WriteStartElement(@"StiOptionsHelper");

                var type = typeof(StiOptions);
                // Top-level classes are not sorted here, unlike in Build and GetCode, so the file
                // follows GetMembers order.
                MemberInfo[] miList = type.GetMembers(BindingFlags.Public);
                foreach (MemberInfo mi in miList)
                {
                    if (mi.DeclaringType.IsClass)
                    {
                        SaveClass(tw, @"Stimulsoft.Report.StiOptions", mi.Name);
                    }
                }

                tw.WriteEndElement();
                // Flushing pushes buffered XML into the stream; the writer is not closed, and the
                // caller closes the stream.
                tw.Flush();
                tw = null;
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = oldCI;
            }
        }

        /// <summary>
        /// Walks nested option classes depth first, writing child classes before the class's own
        /// properties.
        /// </summary>
        private void SaveClass(XmlTextWriter tw, string parentType, string typeStr)
        {
            string fullTypeStr = string.Format(@"{0}+{1}", parentType, typeStr);

            string fullName = string.Format(@"{0}, Stimulsoft.Report, {1}", fullTypeStr, "Version=2014.1.1900.0, Culture=neutral, PublicKeyToken=ebe6666cba19647a");

            Type type = StiTypeFinder.GetType(fullName);
            if (type != null)
            {                
                #region Child
                List<MemberInfo> miList = new List<MemberInfo>(type.GetMembers(BindingFlags.Public));
                miList.Sort(new MemberInfoComparer());

                foreach (MemberInfo mi in miList)
                {
                    if (mi.DeclaringType.IsClass)
                    {
                        SaveClass(tw, fullTypeStr, mi.Name);
                    }
                }
                #endregion

                #region Properties
                PropertyInfo[] propsInfo = type.GetProperties(BindingFlags.Public | BindingFlags.Static);
                foreach (PropertyInfo prop in propsInfo)
                {
                    object actualValue = null;
                    // CheckAttributes both filters out unchanged or non-serializable options and
                    // returns the current value through the ref argument.
                    if (CheckAttributes(prop, ref actualValue))
                    {
                        tw.WriteStartElement(prop.Name);
                        // The type attribute keeps the '+' form of the nested name, the same form
                        // Build puts in node tags.
                        tw.WriteAttributeString("type", fullTypeStr);
                        WriteProperty(prop, prop.PropertyType, actualValue, tw);
                        tw.WriteEndElement();
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Writes the value as a single "value" child element; a null value, or a type not matched
        /// below, leaves the option element empty.
        /// </summary>
        private void WriteProperty(PropertyInfo prop, Type propertyType, object value, XmlTextWriter tw)
        {
            if (value == null)
                return;

            if (propertyType.IsEnum)
            {
                // Enums are stored by number, e.g. a member declared third with default numbering
                // is written as 2.
                tw.WriteElementString("value", ((int)value).ToString());
                return;
            }

            if (propertyType == typeof(string) ||
                propertyType == typeof(double) ||
                propertyType == typeof(bool) ||
                propertyType == typeof(int) ||
                propertyType == typeof(float) ||
                propertyType == typeof(byte) ||
                propertyType == typeof(char))
            {
                // ToString runs under the en-US culture set by SaveOptions, so a bool is written
                // as True and a double as 1.5.
                tw.WriteElementString("value", value.ToString());
                return;
            }

            if (propertyType == typeof(System.Drawing.Font))
            {
                var font = (Font)value;

                // A Font becomes six comma-separated fields: name, size, style as a number, unit
                // as a number, GDI charset and the vertical flag, e.g. Arial 10 regular in points
                // with charset 1 gives Arial,10,0,3,1,False.
                tw.WriteElementString("value",
                    string.Format("{0},{1},{2},{3},{4},{5}", font.Name, font.Size, (int)font.Style, (int)font.Unit, font.GdiCharSet, font.GdiVerticalFont));
                return;
            }

            if (propertyType == typeof(StiLevel?))
            {
                // A non-null boxed StiLevel? is boxed as a plain StiLevel, so the direct cast
                // works; null was already handled above.
                tw.WriteElementString("value", ((int)(StiLevel)value).ToString());
                return;
            }

            if (propertyType == typeof(System.Drawing.Size))
            {
                var size = (Size)value;
                tw.WriteElementString("value", string.Format("{0},{1}", size.Width, size.Height));
                return;
            }

            if (propertyType == typeof(object))
            {
                // Object-typed options are written only when
                // StiOptionsUniversalTypeObjectAttribute marks them as holding an enum; any other
                // universal type writes nothing.
                var vals = prop.GetCustomAttributes(typeof(StiOptionsUniversalTypeObjectAttribute), true);
                if (vals.Length == 0)
                    return;

                var a = vals[0] as StiOptionsUniversalTypeObjectAttribute;
                if (a.UniversalType == StiOptionsUniversalType.Enum)
                {
                    tw.WriteElementString("value", ((int)value).ToString());
                }
            }
        }

        /// <summary>
        /// Returns true only for a StiSerializable option whose current value is not treated as its
        /// default, and returns that value through actualValue. Saving and code generation both use
        /// it, so the XML file and the generated code list the same options.
        /// </summary>
        private bool CheckAttributes(PropertyInfo prop, ref object actualValue)
        {
            int i = 0;
            bool notSerializable = true;
            var attrs = prop.GetCustomAttributes(false);
            DefaultValueAttribute defaultValue = null;
            StiOptionsFontHelperAttribute fontOptions = null;
            for (; i < attrs.Length; i++)
            {
                if (attrs[i] is StiSerializableAttribute)
                    notSerializable = false;
                else if (attrs[i] is DefaultValueAttribute)
                    defaultValue = attrs[i] as DefaultValueAttribute;
                else if (attrs[i] is StiOptionsFontHelperAttribute)
                    fontOptions = attrs[i] as StiOptionsFontHelperAttribute;
            }

            if (notSerializable)
                return false;

            // The value is read only after the attribute check, so options that are skipped never
            // have their getters run.
            actualValue = prop.GetValue(null, null);

            if (defaultValue != null)
            {
                object defVal = defaultValue.Value;
                // Object.Equals compares boxed values and treats two nulls as equal, so an option
                // with DefaultValue(true) that still holds true is skipped.
                if (Object.Equals(defVal, actualValue))
                    return false;
            }

            // Font options carrying StiOptionsFontHelperAttribute are also skipped whenever
            // StiFontHelpers.CheckFont returns true for their current font.
            if (fontOptions != null && StiFontHelpers.CheckFont(fontOptions.Index, actualValue as Font))
                return false;

            if (actualValue is Size)
            {
                var sizeValue = (Size)actualValue;
                // An empty Size, zero width and zero height, is never saved or written as code.
                if (sizeValue.IsEmpty)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Produces an InitializeOptions method that assigns every changed option. The same text
        /// serves both languages, with the method's first and last lines, literals and line endings
        /// taken from VBCSharpHelper.
        /// </summary>
        private string GetCode(bool isCSharp)
        {
            var builder = new StringBuilder();

            builder.Append(VBCSharpHelper.GetMethodStart(isCSharp));

            var type = typeof(StiOptions);
            // Only the top level is sorted; the nested walk in the overload below keeps GetMembers
            // order.
            List<MemberInfo> miList = new List<MemberInfo>(type.GetMembers(BindingFlags.Public));
            miList.Sort(new MemberInfoComparer());

            foreach (MemberInfo mi in miList)
            {
                if (mi.DeclaringType.IsClass)
                {
                    GetCode(@"Stimulsoft.Report.StiOptions", mi.Name, builder, isCSharp);
                }
            }

            builder.Append(VBCSharpHelper.GetMethodEnd(isCSharp));

            return builder.ToString();
        }

        /// <summary>
        /// Same walk as SaveClass, but each changed option adds one assignment line to builder
        /// instead of an XML element.
        /// </summary>
        private void GetCode(string parentType, string typeStr, StringBuilder builder, bool isCSharp)
        {
            string fullTypeStr = string.Format(@"{0}+{1}", parentType, typeStr);

            string fullName = string.Format(@"{0}, Stimulsoft.Report, {1}", fullTypeStr, "Version=2014.1.1900.0, Culture=neutral, PublicKeyToken=ebe6666cba19647a");

            Type type = StiTypeFinder.GetType(fullName);
            if (type != null)
            {
                #region Child
                foreach (MemberInfo mi in type.GetMembers(BindingFlags.Public))
                {
                    if (mi.DeclaringType.IsClass)
                    {
                        GetCode(fullTypeStr, mi.Name, builder, isCSharp);
                    }
                }
                #endregion

                #region Properties
                PropertyInfo[] propsInfo = type.GetProperties(BindingFlags.Public | BindingFlags.Static);
                foreach (PropertyInfo prop in propsInfo)
                {
                    object actualValue = null;
                    if (CheckAttributes(prop, ref actualValue))
                    {
                        WriteCode(fullTypeStr, prop, actualValue, builder, isCSharp);
                    }
                }
                #endregion
            }
        }

        private void WriteCode(string fullTypeStr, PropertyInfo prop, object actualValue, StringBuilder builder, bool isCSharp)
        {
            // Source code names nested types with dots, so "Stimulsoft.Report.StiOptions+A" with
            // property B starts the line "    Stimulsoft.Report.StiOptions.A.B = ".
            builder.AppendFormat("    {0}.{1} = ", fullTypeStr.Replace('+', '.'), prop.Name);

            if (actualValue == null)
            {
                builder.Append(VBCSharpHelper.GetNull(isCSharp));
            }
            else
            {
                var propType = prop.PropertyType;

                // Enum values are written as the enum's full type name followed by the member name
                // that ToString returns.
                if (propType.IsEnum)
                    builder.AppendFormat("{0}.{1}", propType.FullName, actualValue.ToString());
                else if (propType == typeof(StiLevel?))
                    builder.AppendFormat("Stimulsoft.Base.StiLevel.{0}", actualValue.ToString());
                else if (propType == typeof(string))
                    builder.Append(VBCSharpHelper.GetString(isCSharp, (string)actualValue));
                else if (propType == typeof(bool))
                {
                    var v = (bool)actualValue;
                    builder.AppendFormat("{0}", VBCSharpHelper.GetBool(isCSharp, v));
                }
                else if (propType == typeof(int))
                    builder.AppendFormat("{0}", actualValue);
                else if (propType == typeof(float))
                    builder.AppendFormat(CultureInfo.InvariantCulture, "{0}{1}", actualValue, VBCSharpHelper.GetFloat(isCSharp));
                else if (propType == typeof(double))
                    builder.AppendFormat(CultureInfo.InvariantCulture, "{0}{1}", actualValue, VBCSharpHelper.GetDouble(isCSharp));
                else if (propType == typeof(System.Drawing.Font))
                {
                    var value = (Font)actualValue;
                    // Gives, for example, new Font("Arial", 10f, System.Drawing.FontStyle.Regular,
                    // System.Drawing.GraphicsUnit.Point, 1, false) in C#, with New, 10F and False
                    // in VB.
                    builder.AppendFormat(CultureInfo.InvariantCulture, "{0} Font(\"{1}\", {2}{3}, System.Drawing.FontStyle.{4}, System.Drawing.GraphicsUnit.{5}, {6}, {7})",
                        VBCSharpHelper.GetNew(isCSharp),
                        value.Name,
                        value.Size, VBCSharpHelper.GetFloat(isCSharp),
                        value.Style,
                        value.Unit,
                        value.GdiCharSet,
                        VBCSharpHelper.GetBool(isCSharp, value.GdiVerticalFont));
                }
                else if (propType == typeof(System.Drawing.Size))
                {
                    var value = (Size)actualValue;
                    // Gives new Size(100, 20) in C# and New Size(100, 20) in VB.
                    builder.AppendFormat("{0} Size({1}, {2})", VBCSharpHelper.GetNew(isCSharp), value.Width, value.Height);
                }
                else if (propType == typeof(byte))
                {
                    builder.AppendFormat("{0}", actualValue);
                }
                else if (propType == typeof(char))
                {
                    builder.Append(VBCSharpHelper.GetChar(isCSharp, (char)actualValue));
                }
                else if (propType == typeof(object))
                {
                    var vals = prop.GetCustomAttributes(typeof(StiOptionsUniversalTypeObjectAttribute), true);
                    if (vals.Length > 0)
                    {
                        var a = vals[0] as StiOptionsUniversalTypeObjectAttribute;
                        if (a.UniversalType == StiOptionsUniversalType.Enum)
                        {
                            // The enum type is taken from the runtime value, since the declared
                            // property type is only object.
                            builder.AppendFormat("{0}.{1}", actualValue.GetType().FullName, actualValue.ToString());
                        }
                    }
                }
            }

            // Every assignment ends here, so a bool option B of class A set to true yields
            // "Stimulsoft.Report.StiOptions.A.B = true;" in C# and "... = True" in VB.
            builder.Append(VBCSharpHelper.GetEndLine(isCSharp));
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Matches the search text as a lower-cased substring of the option names of every class
        /// node except the root, and lists hits under propertiesFound. With empty text no scan
        /// runs, the list stays empty and the not-found message appears. Results are shown below
        /// the tree only when there is at least one hit.
        /// </summary>
        private void ProcessFindElement()
        {
            propertiesFound.Nodes.Clear();

            if (tbFind.Text.Length > 0)
            {
                textFind = tbFind.Text.ToLowerInvariant();
                foreach (itemHelper helper in items)
                {
                    if (!helper.isRoot)
                    {
                        FindProperty(helper);
                    }
                }
                // textFind is cleared after the loop, so it is set only while a search is running.
                textFind = null;
            }

            if (propertiesFound.Nodes.Count == 0)
            {
                horizontalSplitter.Visible = false;
                tvFind.Visible = false;
                System.Windows.Forms.MessageBox.Show("The specified text was not found. Text : " + tbFind.Text, StiLocalization.Get("Editor", "titleFind"), MessageBoxButtons.OK);
                tbFind.Focus();
            }
            else
            {
                horizontalSplitter.Visible = true;
                tvFind.Visible = true;
                tvFind.Focus();
            }
        }

        /// <summary>
        /// Searches the emitted grid type rather than the real class, so only StiSerializable
        /// options can match; the first search emits and caches a type for every class not yet
        /// visited.
        /// </summary>
        private void FindProperty(itemHelper helper)
        {
            Type customType = GetCustomType(helper.node.Tag as string);

            var customProps = customType.GetProperties();

            foreach (var prop in customProps)
            {
                if (prop.Name.ToLower().Contains(textFind))
                    AddSearch(prop.Name, helper.node);
            }
        }

        /// <summary>
        /// The result's Tag holds the class node, which tvFind_DoubleClick selects; its text is the
        /// dotted path, e.g. "Stimulsoft.Report.StiOptions.A.B".
        /// </summary>
        private void AddSearch(string text, TreeNode node)
        {
            TreeNode resultNode = new TreeNode(string.Format(@"{0}.{1}", (node.Tag as string).Replace('+', '.'), text), 1, 1);
            resultNode.Tag = node;
            propertiesFound.Nodes.Add(resultNode);
        }


        /// <summary>
        /// Handling BeforeSelect loads the grid for the node about to be selected, whether it was
        /// clicked or set from code as tvFind_DoubleClick does.
        /// </summary>
        private void tvProperties_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node != null)
                CheckPropertyGrid(e.Node.Tag as string);
        }

        private void ciExpandAll_Click(object sender, System.EventArgs e)
        {
            tvProperties.ExpandAll();
        }

        private void ciCollapseAll_Click(object sender, System.EventArgs e)
        {
            tvProperties.CollapseAll();
            // The root is expanded again so that the top-level classes stay in view after
            // collapsing.
            tvProperties.Nodes[0].Expand();
        }

        private void propertyGrid1_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (e.ChangedItem != null)
            {
                // Any grid edit marks both code tabs as stale, so they regenerate on their next
                // visit.
                changedCSharp = true;
                changedVB = true;

                // A direct child of a category, or of the root in the alphabetical view, is a
                // top-level option and is written as it is. A deeper item, such as a Font member,
                // is written through its parent, which is the option that holds the whole value.
                if (e.ChangedItem.Parent != null && e.ChangedItem.Parent.GridItemType != GridItemType.Property)
                {
                    SetNewValue(e.ChangedItem.Label, e.ChangedItem.Value);
                }
                else
                {
                    SetNewValue(e.ChangedItem.Parent.Label, e.ChangedItem.Parent.Value);
                }
            }
        }

        /// <summary>
        /// OpenFile creates or overwrites the chosen file; the stream is closed here once
        /// SaveOptions returns.
        /// </summary>
        private void biSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "Xml Files|*.xml";
            saveFileDialog.FileName = "Options.xml";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                Stream stream = saveFileDialog.OpenFile();
                SaveOptions(stream);
                stream.Close();
                stream.Dispose();
                stream = null;
            }
        }

        /// <summary>
        /// Shared by CreateCustomType when it looks up attribute constructors that take a single
        /// string.
        /// </summary>
        private Type stringType = typeof(string);
        private void biOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Xml Files|*.xml";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Stream stream = openFileDialog.OpenFile();
                try
                {
                    // Build runs only if LoadOptions returns without throwing; the finally block
                    // closes the stream either way.
                    StiOptionsHelper.LoadOptions(stream);
                    Build();
                }
                finally
                {
                    stream.Close();
                    stream.Dispose();
                    stream = null;
                }

                // Build replaces the tree after loading, and the cached grid object still holds
                // the old values. Clearing lastType before reselecting forces CheckPropertyGrid to
                // create a fresh object filled with the loaded values. The code tabs are stale too.
                changedCSharp = true;
                changedVB = true;
                string save = lastType;
                lastType = null;
                CheckPropertyGrid(save);
            }
        }

        /// <summary>
        /// The copy button and its separator show only on the two code tabs, and each tab
        /// regenerates its code only while its changed flag is set.
        /// </summary>
        private void tabControl1_SelectedTabChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tiCSharpCode)
            {
                biCopyToClipboard.Visible = true;
                separatorCopyToClipboard.Visible = true;

                if (changedCSharp)
                {
                    CSharpSyntaxEditor.Text = GetCode(true);
                    changedCSharp = false;
                }
            }
            else if (tabControl1.SelectedTab == tiVBCode)
            {
                biCopyToClipboard.Visible = true;
                separatorCopyToClipboard.Visible = true;

                if (changedVB)
                {
                    VBSyntaxEditor.Text = GetCode(false);
                    changedVB = false;
                }
            }
            else
            {
                biCopyToClipboard.Visible = false;
                separatorCopyToClipboard.Visible = false;
            }

            // The toolbar is repainted so that the copy button appears or disappears at once.
            bar1.Invalidate();
        }

        private void biCopyToClipboard_Click(object sender, System.EventArgs e)
        {
            if (tabControl1.SelectedTab == tiCSharpCode)
            {
                Clipboard.SetText(CSharpSyntaxEditor.Text);
            }
            else if (tabControl1.SelectedTab == tiVBCode)
            {
                Clipboard.SetText(VBSyntaxEditor.Text);
            }
        }

        /// <summary>
        /// Stores window state, grid width and results height under the keys the constructor reads,
        /// so the next opening restores them.
        /// </summary>
        private void StiOptionsHelperForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            StiSettings.Load();
            StiFormHelper.SaveStateForm(this, "OptionsHelperWindow");
            StiSettings.Set(this.Name, "PropGridWidth", propertyGrid1.Width);
            StiSettings.Set(this.Name, "tvFindHeight", tvFind.Height);
            StiSettings.Save();
        }

        private void biClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void biAbout_Click(object sender, EventArgs e)
        {
            using (StiAboutForm aboutForm = new StiAboutForm())
            {
                aboutForm.ShowDialog();
            }
        }

        private void tbFind_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter starts a search; marking the key handled stops the text box from processing it
            // further.
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                ProcessFindElement();
            }
        }

        private void btFind_Click(object sender, EventArgs e)
        {
            ProcessFindElement();
        }

        private void tvProperties_KeyDown(object sender, KeyEventArgs e)
        {
            // F3 in the class tree repeats the search with the current text.
            if (e.KeyCode == Keys.F3)
            {
                e.Handled = true;
                ProcessFindElement();
            }
        }

        private void tvFind_DoubleClick(object sender, EventArgs e)
        {
            // The header node has no Tag, so double-clicking it does nothing; a result selects its
            // class node, which fires BeforeSelect and loads the grid.
            if (tvFind.SelectedNode != null && tvFind.SelectedNode.Tag != null)
            {
                TreeNode node = tvFind.SelectedNode.Tag as TreeNode;
                tvProperties.SelectedNode = node;
                tvProperties.Focus();
            }
        }
        #endregion

        #region StiOptionsHelperForm
        /// <summary>
        /// Order matters here: items must exist before Build fills it, propertiesFound before any
        /// search, and the editors before they are docked into their tabs. The code editors are a
        /// SyntaxEdit created by reflection when that type loads, otherwise multi-line TextBoxes.
        /// </summary>
        public StiOptionsHelperForm()
		{
            StiConfig.LoadDefaultLocalization();
			InitializeComponent();

            if (!DesignMode)
            {
                items = new List<itemHelper>();
                Point p = Point.Empty;
                Size s = this.Size;
                // LoadStateForm may replace p and s with the saved position and size; Manual start
                // position makes the form use them.
                StiFormHelper.LoadStateForm(this, "OptionsHelperWindow", ref p, ref s);
                this.StartPosition = FormStartPosition.Manual;
                this.SetBoundsCore(p.X, p.Y, s.Width, s.Height, BoundsSpecified.All);

                StiSettings.Load();
                propertyGrid1.Width = StiSettings.GetInt(this.Name, "PropGridWidth", propertyGrid1.Width);
                tvFind.Height = StiSettings.GetInt(this.Name, "tvFindHeight", tvFind.Height);
                StiSettings.Set(this.Name, "tvFindHeight", tvFind.Height);

                propertiesFound = new TreeNode("Properties Found:");
                propertiesFound.ImageIndex = 1;
                propertiesFound.SelectedImageIndex = 1;
                tvFind.Nodes.Add(propertiesFound);
                propertiesFound.Expand();
    
                Build();

                Localize();

                // Loaded by assembly-qualified name; null means the editor cannot be loaded here
                // and the TextBox fallback is used.
                var editorType = StiTypeFinder.GetType("Stimulsoft.Editor.SyntaxEdit, Stimulsoft.Editor, Version=2014.1.1900.0, Culture=neutral, PublicKeyToken=ebe6666cba19647a");
                if (editorType != null)
                {
                    try
                    {
                        // The editors are created with the form's components container as the
                        // constructor argument.
                        CSharpSyntaxEditor = StiActivator.CreateObject(editorType, new object[] { this.components }) as Control;
                        VBSyntaxEditor = StiActivator.CreateObject(editorType, new object[] { this.components }) as Control;
                        var miInit = editorType.GetMethod("InitializeForOptionHelper");

                        miInit.Invoke(CSharpSyntaxEditor, new object[] { false });
                        miInit.Invoke(VBSyntaxEditor, new object[] { true });
                    }
                    catch
                    {
                    }
                }
                else
                {
                    try
                    {
                        CSharpSyntaxEditor = new TextBox();
                        VBSyntaxEditor = new TextBox();

                        var csbox = (TextBox)CSharpSyntaxEditor;
                        var vbbox = (TextBox)VBSyntaxEditor;

                        csbox.Multiline = true;
                        vbbox.Multiline = true;
                        try
                        {
                            // Font creation is wrapped in its own try, so a failure leaves the
                            // default font and keeps the rest of the TextBox setup.
                            CSharpSyntaxEditor.Font = new System.Drawing.Font("Courier New", 10);
                            VBSyntaxEditor.Font = new System.Drawing.Font("Courier New", 10);
                        }
                        catch
                        {
                        }

                        CSharpSyntaxEditor.BackColor = SystemColors.Window;
                        VBSyntaxEditor.BackColor = SystemColors.Window;                        
                    }
                    catch
                    {
                    }
                }
            
                // Each editor fills its tab page, where tabControl1_SelectedTabChanged writes the
                // generated code.
                CSharpSyntaxEditor.Dock = DockStyle.Fill;
                VBSyntaxEditor.Dock = DockStyle.Fill;

                tiCSharpCode.Controls.Add(CSharpSyntaxEditor);
                tiVBCode.Controls.Add(VBSyntaxEditor);
            }
		}

        /// <summary>
        /// Copies the text of the selected result, the dotted option path, or the header text when
        /// that is selected.
        /// </summary>
        private void miCopy_Click(object sender, System.EventArgs e)
        {
            if (tvFind.SelectedNode != null)
            {
                Clipboard.SetText(tvFind.SelectedNode.Text);
            }
        }
        #endregion

        #region Methods.Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// components holds the context menus, the image list and any SyntaxEdit editors
				// that were created with it.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
        #endregion

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components;
        private ContextMenuStrip contextMenu1;
        private ToolStripMenuItem ciExpandAll;
        private ToolStripMenuItem ciCollapseAll;
        private TreeView tvFind;
        private ImageList imageList1;
        private ToolStrip bar1;
        private ToolStripButton biOpen;
        private ToolStripButton biSave;
        private ToolStripSeparator separatorCopyToClipboard;
        private ToolStripButton biCopyToClipboard;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripTextBox tbFind;
        private ToolStripButton btFind;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton biClose;
        private ToolStripButton biAbout;
        private TabControl tabControl1;
        private TabPage tiProperties;
        private TabPage tiCSharpCode;
        private TabPage tiVBCode;
        private Splitter verticalSplitter;
        private PropertyGrid propertyGrid1;
        private Splitter horizontalSplitter;
        private TreeView tvProperties;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem miCopy;

        /// <summary>
        /// tvFind and horizontalSplitter start hidden and appear only after a search with hits.
        /// tvProperties is added first to its tab, so the right- and bottom-docked controls take
        /// their space first and the Fill tree gets what remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StiOptionsHelperForm));
            this.contextMenu1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ciExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ciCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.tvFind = new System.Windows.Forms.TreeView();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.miCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.bar1 = new System.Windows.Forms.ToolStrip();
            this.biOpen = new System.Windows.Forms.ToolStripButton();
            this.biSave = new System.Windows.Forms.ToolStripButton();
            this.separatorCopyToClipboard = new System.Windows.Forms.ToolStripSeparator();
            this.biCopyToClipboard = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tbFind = new System.Windows.Forms.ToolStripTextBox();
            this.btFind = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.biClose = new System.Windows.Forms.ToolStripButton();
            this.biAbout = new System.Windows.Forms.ToolStripButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tiProperties = new System.Windows.Forms.TabPage();
            this.tvProperties = new System.Windows.Forms.TreeView();
            this.verticalSplitter = new System.Windows.Forms.Splitter();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.horizontalSplitter = new System.Windows.Forms.Splitter();
            this.tiCSharpCode = new System.Windows.Forms.TabPage();
            this.tiVBCode = new System.Windows.Forms.TabPage();
            this.contextMenu1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.bar1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tiProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenu1
            // 
            this.contextMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ciExpandAll,
            this.ciCollapseAll});
            this.contextMenu1.Name = "contextMenu1";
            this.contextMenu1.Size = new System.Drawing.Size(137, 48);
            // 
            // ciExpandAll
            // 
            this.ciExpandAll.Image = global::OptionsHelper.Properties.Resources.ExpandAll;
            this.ciExpandAll.Name = "ciExpandAll";
            this.ciExpandAll.Size = new System.Drawing.Size(136, 22);
            this.ciExpandAll.Text = "Expand All";
            this.ciExpandAll.Click += new System.EventHandler(this.ciExpandAll_Click);
            // 
            // ciCollapseAll
            // 
            this.ciCollapseAll.Image = global::OptionsHelper.Properties.Resources.CollapseAll;
            this.ciCollapseAll.Name = "ciCollapseAll";
            this.ciCollapseAll.Size = new System.Drawing.Size(136, 22);
            this.ciCollapseAll.Text = "Collapse All";
            this.ciCollapseAll.Click += new System.EventHandler(this.ciCollapseAll_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Class.png");
            this.imageList1.Images.SetKeyName(1, "Property.png");
            this.imageList1.Images.SetKeyName(2, "VB.png");
            this.imageList1.Images.SetKeyName(3, "CSharp.png");
            // 
            // tvFind
            // 
            this.tvFind.ContextMenuStrip = this.contextMenuStrip1;
            this.tvFind.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tvFind.ImageIndex = 0;
            this.tvFind.ImageList = this.imageList1;
            this.tvFind.Location = new System.Drawing.Point(3, 310);
            this.tvFind.Name = "tvFind";
            this.tvFind.SelectedImageIndex = 0;
            this.tvFind.Size = new System.Drawing.Size(779, 97);
            this.tvFind.TabIndex = 27;
            this.tvFind.Visible = false;
            this.tvFind.DoubleClick += new System.EventHandler(this.tvFind_DoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCopy});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(103, 26);
            // 
            // miCopy
            // 
            this.miCopy.Name = "miCopy";
            this.miCopy.Size = new System.Drawing.Size(102, 22);
            this.miCopy.Text = "Copy";
            this.miCopy.Click += new System.EventHandler(this.miCopy_Click);
            // 
            // bar1
            // 
            this.bar1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.biOpen,
            this.biSave,
            this.separatorCopyToClipboard,
            this.biCopyToClipboard,
            this.toolStripSeparator1,
            this.tbFind,
            this.btFind,
            this.toolStripSeparator3,
            this.biClose,
            this.biAbout});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(793, 25);
            this.bar1.TabIndex = 77;
            this.bar1.Text = "toolStrip1";
            // 
            // biOpen
            // 
            this.biOpen.Image = global::OptionsHelper.Properties.Resources.Open;
            this.biOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.biOpen.Name = "biOpen";
            this.biOpen.Size = new System.Drawing.Size(56, 22);
            this.biOpen.Text = "Open";
            this.biOpen.Click += new System.EventHandler(this.biOpen_Click);
            // 
            // biSave
            // 
            this.biSave.Image = global::OptionsHelper.Properties.Resources.Save;
            this.biSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.biSave.Name = "biSave";
            this.biSave.Size = new System.Drawing.Size(51, 22);
            this.biSave.Text = "Save";
            this.biSave.Click += new System.EventHandler(this.biSave_Click);
            // 
            // separatorCopyToClipboard
            // 
            this.separatorCopyToClipboard.Name = "separatorCopyToClipboard";
            this.separatorCopyToClipboard.Size = new System.Drawing.Size(6, 25);
            this.separatorCopyToClipboard.Visible = false;
            // 
            // biCopyToClipboard
            // 
            this.biCopyToClipboard.Image = global::OptionsHelper.Properties.Resources.Copy;
            this.biCopyToClipboard.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.biCopyToClipboard.Name = "biCopyToClipboard";
            this.biCopyToClipboard.Size = new System.Drawing.Size(127, 22);
            this.biCopyToClipboard.Text = "Copy To Clipboard";
            this.biCopyToClipboard.Visible = false;
            this.biCopyToClipboard.Click += new System.EventHandler(this.biCopyToClipboard_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tbFind
            // 
            this.tbFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbFind.Name = "tbFind";
            this.tbFind.Size = new System.Drawing.Size(230, 25);
            this.tbFind.TextBox.MinimumSize = new System.Drawing.Size(230, 0);
            this.tbFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbFind_KeyDown);
            // 
            // btFind
            // 
            this.btFind.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btFind.Image = ((System.Drawing.Image)(resources.GetObject("btFind.Image")));
            this.btFind.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btFind.Name = "btFind";
            this.btFind.Size = new System.Drawing.Size(34, 22);
            this.btFind.Text = "Find";
            this.btFind.Click += new System.EventHandler(this.btFind_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // biClose
            // 
            this.biClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.biClose.Image = ((System.Drawing.Image)(resources.GetObject("biClose.Image")));
            this.biClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.biClose.Name = "biClose";
            this.biClose.Size = new System.Drawing.Size(40, 22);
            this.biClose.Text = "Close";
            this.biClose.Click += new System.EventHandler(this.biClose_Click);
            // 
            // biAbout
            // 
            this.biAbout.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.biAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.biAbout.Image = global::OptionsHelper.Properties.Resources.About;
            this.biAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.biAbout.Name = "biAbout";
            this.biAbout.Size = new System.Drawing.Size(23, 22);
            this.biAbout.Text = "toolStripButton6";
            this.biAbout.Click += new System.EventHandler(this.biAbout_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tiProperties);
            this.tabControl1.Controls.Add(this.tiCSharpCode);
            this.tabControl1.Controls.Add(this.tiVBCode);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.ImageList = this.imageList1;
            this.tabControl1.Location = new System.Drawing.Point(0, 25);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(793, 437);
            this.tabControl1.TabIndex = 78;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedTabChanged);
            // 
            // tiProperties
            // 
            this.tiProperties.Controls.Add(this.tvProperties);
            this.tiProperties.Controls.Add(this.verticalSplitter);
            this.tiProperties.Controls.Add(this.propertyGrid1);
            this.tiProperties.Controls.Add(this.horizontalSplitter);
            this.tiProperties.Controls.Add(this.tvFind);
            this.tiProperties.ImageKey = "Property.png";
            this.tiProperties.Location = new System.Drawing.Point(4, 23);
            this.tiProperties.Name = "tiProperties";
            this.tiProperties.Padding = new System.Windows.Forms.Padding(3);
            this.tiProperties.Size = new System.Drawing.Size(785, 410);
            this.tiProperties.TabIndex = 0;
            this.tiProperties.Text = "Properties";
            this.tiProperties.UseVisualStyleBackColor = true;
            // 
            // tvProperties
            // 
            this.tvProperties.ContextMenuStrip = this.contextMenu1;
            this.tvProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvProperties.ImageIndex = 0;
            this.tvProperties.ImageList = this.imageList1;
            this.tvProperties.Location = new System.Drawing.Point(3, 3);
            this.tvProperties.Name = "tvProperties";
            this.tvProperties.SelectedImageIndex = 0;
            this.tvProperties.Size = new System.Drawing.Size(527, 304);
            this.tvProperties.TabIndex = 32;
            this.tvProperties.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvProperties_BeforeSelect);
            this.tvProperties.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tvProperties_KeyDown);
            // 
            // verticalSplitter
            // 
            this.verticalSplitter.Dock = System.Windows.Forms.DockStyle.Right;
            this.verticalSplitter.Location = new System.Drawing.Point(530, 3);
            this.verticalSplitter.Name = "verticalSplitter";
            this.verticalSplitter.Size = new System.Drawing.Size(3, 304);
            this.verticalSplitter.TabIndex = 31;
            this.verticalSplitter.TabStop = false;
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Right;
            this.propertyGrid1.Location = new System.Drawing.Point(533, 3);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(249, 304);
            this.propertyGrid1.TabIndex = 30;
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // horizontalSplitter
            // 
            this.horizontalSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.horizontalSplitter.Location = new System.Drawing.Point(3, 307);
            this.horizontalSplitter.Name = "horizontalSplitter";
            this.horizontalSplitter.Size = new System.Drawing.Size(779, 3);
            this.horizontalSplitter.TabIndex = 28;
            this.horizontalSplitter.TabStop = false;
            this.horizontalSplitter.Visible = false;
            // 
            // tiCSharpCode
            // 
            this.tiCSharpCode.ImageKey = "CSharp.png";
            this.tiCSharpCode.Location = new System.Drawing.Point(4, 23);
            this.tiCSharpCode.Name = "tiCSharpCode";
            this.tiCSharpCode.Padding = new System.Windows.Forms.Padding(3);
            this.tiCSharpCode.Size = new System.Drawing.Size(785, 410);
            this.tiCSharpCode.TabIndex = 1;
            this.tiCSharpCode.Text = "CSharp Code";
            this.tiCSharpCode.UseVisualStyleBackColor = true;
            // 
            // tiVBCode
            // 
            this.tiVBCode.ImageKey = "VB.png";
            this.tiVBCode.Location = new System.Drawing.Point(4, 23);
            this.tiVBCode.Name = "tiVBCode";
            this.tiVBCode.Padding = new System.Windows.Forms.Padding(3);
            this.tiVBCode.Size = new System.Drawing.Size(785, 410);
            this.tiVBCode.TabIndex = 2;
            this.tiVBCode.Text = "VB Code";
            this.tiVBCode.UseVisualStyleBackColor = true;
            // 
            // StiOptionsHelperForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(793, 462);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.bar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StiOptionsHelperForm";
            this.Text = "Options Helper";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StiOptionsHelperForm_FormClosing);
            this.contextMenu1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.bar1.ResumeLayout(false);
            this.bar1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tiProperties.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
