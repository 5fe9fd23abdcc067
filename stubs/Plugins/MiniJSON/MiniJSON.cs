// Replacement for the MiniJSON helper that decodes JSON into typed objects: .NET's own JSON reader does the work,
// public fields included, enums as their numbers.
using System;
using System.Collections;
using System.Text.Json;

public static class MiniJSON
{
    static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

    // A new object of obj's type read from the JSON; obj itself when there is no JSON.
    public static object JsonDecode(object obj, string json)
    {
        return json == null ? obj : JsonSerializer.Deserialize(json, obj.GetType(), options);
    }

    // Adds the elements of the JSON array to the list.
    public static IList ParseArray(IList list, Type elementType, string json)
    {
        foreach (var element in (IList)JsonSerializer.Deserialize(json, typeof(System.Collections.Generic.List<>).MakeGenericType(elementType), options))
            list.Add(element);
        return list;
    }
}
