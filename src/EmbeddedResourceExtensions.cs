/*
 * Loads a text script embedded in the assembly that defines T, with the resource name chosen by a
 * selector applied to a new T. Both loaders share one suffix lookup and trim the text before
 * returning it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace EFQueryScript.Shared
{
    public static class EmbeddedResourceExtensions
    {
        public static string LoadScript<T>(this Func<T, string> scriptSelector)
            where T : new()
        {
            // The selector needs an instance, so T needs a parameterless constructor; its type
            // also sets which assembly is searched.
            var instance = new T();
            var scriptName = scriptSelector(instance);
            var assembly = instance.GetType().Assembly;

            using (var stream = GetManifestResource(assembly, scriptName))
            using (var reader = new StreamReader(stream))
                return SanitizeScript(reader.ReadToEnd() ?? string.Empty);
        }

        public static async Task<string> LoadScriptAsync<T>(this Func<T, string> scriptSelector)
            where T : new()
        {
            var instance = new T();
            var scriptName = scriptSelector(instance);
            var assembly = instance.GetType().Assembly;

            using (var stream = GetManifestResource(assembly, scriptName))
            using (var reader = new StreamReader(stream))
                return SanitizeScript(await reader.ReadToEndAsync() ?? string.Empty);
        }

        private static string SanitizeScript(string script)
            => script?.Trim('\r', '\n')
                .Trim();

        private static Stream GetManifestResource(Assembly assembly, string scriptName)
        {
            const string directorySeparator = ".";
            // The dot anchors the match at a name segment: "GetUsers.sql" becomes ".GetUsers.sql",
            // which matches "App.Scripts.GetUsers.sql" but not "App.OldGetUsers.sql".
            scriptName = directorySeparator + scriptName;

            // If several names end alike, the first one in the assembly's listing is used.
            foreach (var resourceName in assembly.GetManifestResourceNames())
                if (resourceName.EndsWith(scriptName, StringComparison.OrdinalIgnoreCase))
                    return assembly.GetManifestResourceStream(resourceName);
                
            throw new FileNotFoundException($"No embedded script ends in '{scriptName}'.", scriptName);
        }
    }
}
