using System;
using System.Configuration;

namespace EMPU.Properties
{
    /// <summary>
    /// Mono's settings provider writes an empty value for every setting that still holds its
    /// default, so strings and colours would come back empty after the first Save. Assigning each
    /// value to itself before saving makes the provider write the real value.
    /// </summary>
    internal sealed partial class Settings
    {
        public override void Save()
        {
            if (Type.GetType("Mono.Runtime") != null)
            {
                foreach (SettingsProperty property in this.Properties)
                {
                    this[property.Name] = this[property.Name];
                }
            }
            base.Save();
        }
    }
}
