/*
 * Copies float values from a config dictionary into static fields of SOLVEDEX types found by
 * reflection, using one dictionary key per type and one entry per field. It logs a warning and
 * skips any type, config or field it cannot resolve.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class ConfigInitializer
{
    public ConfigInitializer()
    {
    }

    public void InitObjectsConfigValues(IDictionary objectConfigs)
    {
        Type baseObjType = typeof(SOLVEDEX.BaseObject);
        Assembly gameScriptAssembly = Assembly.GetAssembly(baseObjType);

        foreach (var typeName in objectConfigs.Keys)
        {
            // Searches the assembly that holds BaseObject, ignores case and returns null rather
            // than throwing, so a key "baseobject" still finds SOLVEDEX.BaseObject.
            Type objType = gameScriptAssembly.GetType("SOLVEDEX." + typeName, false, true);
            if (objType == null)
            {
                Debug.LogWarningFormat("ConfigInitializer: no type found for {0} config dict key", typeName);
                continue;
            }

            var config = (objectConfigs[typeName] as PBConfig.ObjectsConfig).ObjectConfig as Dictionary<string, float>;

            if (config == null)
            {
                Debug.LogWarningFormat("ConfigInitializer: no object config found for {0} config dict key", typeName);
                continue;
            }

            foreach (var entury in config)
            {
                string varName = entury.Key;
                float configValue = entury.Value;

                // Field names match case-sensitively, unlike the type lookup, and only static
                // fields are considered.
                FieldInfo field = objType.GetField(varName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (field == null)
                {
                    Debug.LogWarningFormat("ConfigInitializer: no static field name {0} found in type {1}", varName, typeName);
                    continue;
                }
                // A zero value leaves the field's current value untouched.
                if (configValue.Equals(0))
                {
                    Debug.LogWarningFormat("ConfigInitializer: field {0} for type {1} is zero in config", varName, typeName);
                    continue;
                }

                // Convert.ChangeType rounds for integer fields, so a value of 2.7 sets an int
                // field to 3.
                field.SetValue(null, Convert.ChangeType(configValue, field.FieldType));
            }
        }

    }
}
