/*
 * Checks that every resource the application asks for really loads. It reads the generated
 * Resources class through reflection. For the names used in code, CodeLines walks every .cs file
 * under the sibling source folder and the facts match regular expressions against those lines.
 * Each name found is then resolved against the assembly's form resource sets, its manifest
 * resources, or the files under the output folder's Resource directory. The annotation presets
 * file is deserialized and each preset's groups are checked. The facts are independent and share
 * only the App assembly and CodeLines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Ultrasound.Model;
using Xunit;

namespace Ultrasound.Tests
{
    /// <summary>
    /// The resources the program reads: Properties.Resources, the forms' ComponentResourceManager
    /// sets, the PNGs embedded as "Ultrasound.Resources.x.png", and the files beside the exe
    /// (".\Resource\..." or "Resource/...", Resources\annotation_presets.json). The names the code
    /// asks for are read from the program's own sources, so a new name without its resource fails.
    /// </summary>
    public class ResourcesTests
    {
        /// <summary>
        /// DeviceConnActivity only serves to find the application assembly; every reflection lookup
        /// below goes through it.
        /// </summary>
        private static readonly Assembly App = typeof(DeviceConnActivity).Assembly;

        [Fact]
        public void EveryResourcesPropertyLoads()
        {
            Type resources = App.GetType("Ultrasound.Properties.Resources", true);
            List<string> missing = new List<string>();
            int count = 0;
            // NonPublic is included because the generated Resources properties are internal. Only
            // string and Bitmap properties are counted, so the culture and manager properties are
            // left out.
            foreach (PropertyInfo p in resources.GetProperties(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public))
            {
                if (p.PropertyType == typeof(string) || p.PropertyType == typeof(Bitmap))
                {
                    count++;
                    object value = p.GetValue(null);
                    // A null value or an empty string counts as missing. Names are collected
                    // instead of asserted inside the loop, so one run reports every failing
                    // property.
                    if (value == null || value as string == "")
                        missing.Add(p.Name);
                }
            }
            // Stops the check passing with nothing checked if the type filter matched no property.
            Assert.NotEqual(0, count);
            Assert.Empty(missing);
        }

        [Fact]
        public void EveryFormResourceSetIsNamedAfterItsClassAndLoads()
        {
            // ComponentResourceManager(typeof(X)) reads "<X's full name>.resources".
            List<string> classes = CodeLines()
                .SelectMany(l => Regex.Matches(l, @"ComponentResourceManager\(typeof\((\w+)\)\)").Cast<Match>())
                .Select(m => m.Groups[1].Value).Distinct().ToList();
            Assert.NotEmpty(classes);
            foreach (string cls in classes)
            {
                // Single throws when no type, or more than one type, in the assembly has this
                // simple name. Two forms sharing a class name in different namespaces therefore
                // fail here.
                Type form = App.GetTypes().Single(t => t.Name == cls);
                ResourceManager rm = new System.ComponentModel.ComponentResourceManager(form);
                // Because tryParents is true, the invariant culture falls back to the neutral
                // .resources set. Because createIfNotExists is true, that set is loaded from the
                // assembly.
                ResourceSet set = rm.GetResourceSet(CultureInfo.InvariantCulture, true, true);
                Assert.True(set != null, form.FullName);
                foreach (DictionaryEntry e in set)
                    Assert.True(e.Value is string s ? s.Length > 0 : e.Value is Image || e.Value is Icon, cls + " " + e.Key);
            }
        }

        [Fact]
        public void EveryEmbeddedImageTheCodeAsksForResolves()
        {
            // Some views join "Ultrasound." to a "Resources.x.png" name.
            List<string> names = CodeLines()
                .SelectMany(l => Regex.Matches(l, @"""(?:Ultrasound\.)?(Resources\.[\w-]+\.png)""").Cast<Match>())
                .Select(m => "Ultrasound." + m.Groups[1].Value).Distinct().ToList();
            // The optional prefix in the pattern matches both "Ultrasound.Resources.x.png" and
            // "Resources.x.png" literals. Each match is turned into the full manifest name before
            // the lookup.
            Assert.NotEmpty(names);
            foreach (string name in names)
            {
                using (Stream stream = App.GetManifestResourceStream(name))
                {
                    Assert.True(stream != null, name);
                    // Building a Bitmap shows that the stream holds a readable image and not only
                    // a present name, because a bad stream makes the constructor throw.
                    using (new Bitmap(stream)) { }
                }
            }
        }

        [Fact]
        public void EveryResourceFileTheCodeOpensIsBesideTheExe()
        {
            string exeDir = AppDomain.CurrentDomain.BaseDirectory;
            // The pattern accepts ".\", ".\\", "./" or no prefix before Resource, with either
            // separator. It captures the rest up to .png, .ico or .gif. For example,
            // "Resource\\icons\\a.png" becomes icons\a.png, then icons/a.png, then the platform's
            // separator.
            List<string> paths = CodeLines()
                .SelectMany(l => Regex.Matches(l, @"""(?:\.\\{1,2}|\./)?Resource(?:\\{1,2}|/)([^""]+\.(?:png|ico|gif))""").Cast<Match>())
                .Select(m => m.Groups[1].Value.Replace(@"\\", @"\").Replace('\\', '/').Replace('/', Path.DirectorySeparatorChar)).Distinct().ToList();
            Assert.NotEmpty(paths);
            foreach (string path in paths)
            {
                string file = Path.Combine(exeDir, "Resource", path);
                Assert.True(File.Exists(file), file);
                // Icons go through Icon and the other files through Image.FromFile, so a file
                // whose content does not match its extension throws.
                if (file.EndsWith(".ico"))
                    using (new Icon(file)) { }
                else
                    using (Image.FromFile(file)) { }
            }
        }

        [Fact]
        public void AnnotationPresetsGiveEveryPresetItsThreeGroups()
        {
            // The presets are read from the Resources folder (plural) in the output directory, not
            // from the Resource folder the images come from.
            string json = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "annotation_presets.json"));
            AnnotationJson presets = JsonConvert.DeserializeObject<AnnotationJson>(json);
            Assert.NotEmpty(presets.Presets);
            // Equal compares the group names as an ordered sequence, so a reordered, renamed or
            // extra group fails, and so does an empty item list.
            foreach (AnnotationPresetJson preset in presets.Presets)
            {
                // AnnotationActivity matches the group tabs by these exact names.
                Assert.Equal(new[] { "Orientation", "Anatomy", "Findings" }, preset.Groups.Select(g => g.GroupName));
                Assert.All(preset.Groups, g => Assert.NotEmpty(g.Items));
            }
        }

        /// <summary>
        /// CallerFilePath fills in this source file's path at compile time. The source tree is
        /// therefore found relative to the test code, two folders up and then 003_Ultrasound/src,
        /// and not relative to the output folder. Only lines whose first non-blank text is // are
        /// dropped, so trailing and block comments still feed the patterns.
        /// </summary>
        private static IEnumerable<string> CodeLines([CallerFilePath] string here = "")
        {
            string src = Path.Combine(Path.GetDirectoryName(here), "..", "..", "003_Ultrasound", "src");
            return Directory.EnumerateFiles(src, "*.cs", SearchOption.AllDirectories)
                .SelectMany(File.ReadLines)
                .Where(l => !l.TrimStart().StartsWith("//"));
        }
    }
}
