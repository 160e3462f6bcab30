/// <summary>
/// Contains constant values for Template Screen.
/// </summary>
public static class TemplateConstants
{
    /// <summary>
    /// The trailing slash lets callers append a relative file path directly; removing it would join
    /// the folder and file names.
    /// </summary>
    public const string TEMPLATE_ROOT = "Assets/Standard Assets/Torravan/System/Template/";
}
