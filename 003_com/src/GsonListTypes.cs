/// <summary>The Gson type tokens MyHttpClient reads JSON arrays with: a list of strings, a list of longs.</summary>
internal sealed class StringListType : com.google.gson.reflect.TypeToken<System.Collections.Generic.List<string>>
{
}

internal sealed class LongListType : com.google.gson.reflect.TypeToken<System.Collections.Generic.List<java.lang.Long>>
{
}
