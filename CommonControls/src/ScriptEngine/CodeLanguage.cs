/*
 * Script languages; CSharp is 0, so default(CodeLanguage) is CSharp.
 */
namespace CommonControls.ScriptEngine
{
    public enum CodeLanguage
    {
        CSharp = 0,
        VBNet = 1
    }
}
