/*
 * Points the running AppDomain at another configuration file. It then clears
 * ConfigurationManager's cached state through reflection on its private static fields, so the next
 * configuration read loads the new file. Settings read before ChangeAppConfig stay cached until it
 * runs.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Configuration;

namespace MsExchange.Ews
{
    internal static class AppConfigChanger
    {
        public static void ChangeAppConfig(string newAppConfigFullPathName)
        {
            AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", newAppConfigFullPathName);
            ResetConfigMechanism();
        }

        private static void ResetConfigMechanism()
        {
            const BindingFlags privateBinding = BindingFlags.Static | BindingFlags.NonPublic;

            // The init state, the config system and the cached ClientConfigPaths are reset
            // together so that all of them are rebuilt.
            typeof(ConfigurationManager)
             .GetField("s_initState", privateBinding)
             .SetValue(null, 0);

            typeof(ConfigurationManager)
              .GetField("s_configSystem", privateBinding)
              .SetValue(null, null);

            Type t = typeof(ConfigurationManager)
                        .Assembly.GetTypes()
                        .Where(x => x.FullName == "System.Configuration.ClientConfigPaths")
                        .First();

            t.GetField("s_current", privateBinding)
              .SetValue(null, null);
        }
    }
}
