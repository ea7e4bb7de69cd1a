/*
 * Turns a preset name into a string taken from the project's resources, and hands the name back
 * unchanged when the table has no entry for it. The constructor fills a case-insensitive map once
 * per instance, and the lookup method only reads from it.
 */
using System;
using System.Collections.Generic;

namespace Ultrasound
{
    internal class PresetNameManager
    {
        /// <summary>
        /// Keys compare with OrdinalIgnoreCase, so "abdomen", "ABDOMEN" and "Abdomen" all reach one
        /// entry. Adding a key that differs from an existing one only by letter case makes the
        /// initializer throw ArgumentException when the object is built.
        /// </summary>
        private readonly Dictionary<string, string> presetNameMap;

        public PresetNameManager()
        {
            // Each resource property is read once, here, so the map keeps the strings the
            // resources returned at construction time rather than fetching them on each lookup.
            presetNameMap = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {"Abdomen", Properties.Resources.preset_abdomen},
                {"Abdomen Difficult", Properties.Resources.preset_abdomen_difficult},
                {"Aesthetics", Properties.Resources.preset_aesthetics},
                {"Bladder Meas.", Properties.Resources.preset_bladder_measure},
                {"Bovine", Properties.Resources.preset_bovine},
                {"Bovine_2", Properties.Resources.preset_bovine2},
                {"Bovine_3", Properties.Resources.preset_bovine3},
                {"Breast", Properties.Resources.preset_breast},
                {"Cardiac", Properties.Resources.preset_cardiac},
                {"Carotid", Properties.Resources.preset_carotid},
                {"Equine", Properties.Resources.preset_equine},
                {"FAST", Properties.Resources.preset_fast},
                {"Feline", Properties.Resources.preset_feline},
                {"GYN", Properties.Resources.preset_gyn},
                {"Large Canine", Properties.Resources.preset_largecanine},
                {"Lung", Properties.Resources.preset_lung},
                {"MSK", Properties.Resources.preset_msk},
                {"Medium canine", Properties.Resources.preset_middlecanine},
                {"Mouse", Properties.Resources.preset_mouse},
                {"Neo Head", Properties.Resources.preset_neo_head},
                {"Nerve", Properties.Resources.preset_nerve},
                {"OB Early", Properties.Resources.preset_ob_early},
                {"OB Mid Late", Properties.Resources.preset_ob_mid_late},
                {"Ocular", Properties.Resources.preset_ocular},
                {"Ovine", Properties.Resources.preset_ovine},
                {"Pediatric Cardiac", Properties.Resources.preset_pediatric_cardiac},
                {"Pelvis", Properties.Resources.preset_pelvis},
                {"Peripheral Vessels", Properties.Resources.preset_peripheral_vessels},
                {"Porcine", Properties.Resources.preset_porcine},
                {"Porcine_Lard", Properties.Resources.preset_porcine_lard},
                {"Prostate", Properties.Resources.preset_prostate},
                {"Rabbit", Properties.Resources.preset_rabbit},
                {"Renal", Properties.Resources.preset_renal},
                {"Small canine", Properties.Resources.preset_smallcanine},
                {"Spleen", Properties.Resources.preset_spleen},
                {"Superficial", Properties.Resources.preset_superficial},
                {"Superficial_Mirror", Properties.Resources.preset_superficial_mirror},
                {"Thyroid", Properties.Resources.preset_thyroid},
                {"Urology", Properties.Resources.preset_urology},
                {"VetMiddle", Properties.Resources.preset_vetmiddle},
                {"VetSmall", Properties.Resources.preset_vetsmall},
                {"TCD", Properties.Resources.preset_tcd}
            };
        }

        /// <summary>
        /// The lookup ignores case: "tcd" returns the preset_tcd resource string, while a name with
        /// no entry, such as "Custom 1", comes back as "Custom 1". A null name makes TryGetValue
        /// throw ArgumentNullException.
        /// </summary>
        public string GetPresetNameFromResources(string presetName)
        {
            if (presetNameMap.TryGetValue(presetName, out var mappedValue))
            {
                return mappedValue;
            }

            // Falling back to the input gives callers a printable string for names outside the
            // table instead of an error.
            return presetName;
        }
    }
}
