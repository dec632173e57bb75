using System.Text;

// The JSON mapper and writer are the NuGet package LitJson (namespace LitJson, referenced in
// Game.csproj). These two names join it to MIVEFEN.LitJson, where the code looks for them; all their
// members are the package's own. (A global using would need C# 10; the project is pinned to 9.)
namespace MIVEFEN.LitJson
{
    public class JsonMapper : global::LitJson.JsonMapper
    {
    }

    public class JsonWriter : global::LitJson.JsonWriter
    {
        public JsonWriter(StringBuilder sb) : base(sb)
        {
        }
    }
}
