using System.Collections.Generic;

namespace Ultrasound.Model
{
    /// <summary>
    /// Shape of Resources\annotation_presets.json, read by AnnotationActivity:
    /// { "Presets": [ { "Preset": "...", "Groups": [ { "GroupName": "...", "Items": [ { "Annotation": "..." } ] } ] } ] }
    /// </summary>
    public class AnnotationJson
    {
        public List<AnnotationPresetJson> Presets = new List<AnnotationPresetJson>();
    }

    /// <summary>
    /// The annotation groups of one preset, matched by name against the kernel's preset annotation set.
    /// </summary>
    public class AnnotationPresetJson
    {
        public string Preset = "";
        public List<AnnotationGroupJson> Groups = new List<AnnotationGroupJson>();
    }

    /// <summary>
    /// One tab of the annotation picker (Orientation, Anatomy or Findings).
    /// </summary>
    public class AnnotationGroupJson
    {
        public string GroupName = "";
        public List<AnnotationItemJson> Items = new List<AnnotationItemJson>();
    }

    public class AnnotationItemJson
    {
        public string Annotation = "";
    }
}
