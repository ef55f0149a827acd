/*
 * Defines an internal attribute that can be placed many times on almost any program element,
 * including the assembly. It holds four settings, each reached through a Get/Set method pair. Its
 * constructor calls RuntimeInitializer.Initialize before it assigns any defaults.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace RuntimeAttributes
{
    /// <summary>
    /// Inherited = false means a derived class does not pick up instances applied to its base, and
    /// AllowMultiple lets one target carry several differing instances.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Parameter | AttributeTargets.Delegate, AllowMultiple = true, Inherited = false), ComVisible(true)]
    internal sealed class ObfuscationOptionsAttribute : Attribute
    {
        [SpecialName]
        public bool GetExclude()
        {
            return exclude;
        }

        [SpecialName]
        public void SetExclude(bool value)
        {
            exclude = value;
        }

        [SpecialName]
        public bool GetStripAfterObfuscation()
        {
            return stripAfterObfuscation;
        }

        [SpecialName]
        public void SetStripAfterObfuscation(bool value)
        {
            stripAfterObfuscation = value;
        }

        [SpecialName]
        public string GetFeature()
        {
            return feature;
        }

        [SpecialName]
        public void SetFeature(string value)
        {
            feature = value;
        }

        [SpecialName]
        public bool GetApplyToMembers()
        {
            return applyToMembers;
        }

        [SpecialName]
        public void SetApplyToMembers(bool value)
        {
            applyToMembers = value;
        }

        /// <summary>
        /// Attribute constructors run each time reflection builds an instance, so Initialize is
        /// called on every read of this attribute.
        /// </summary>
        public ObfuscationOptionsAttribute()
        {
            RuntimeSupport.RuntimeInitializer.Initialize();
            // With no named arguments, every flag is true.
            exclude = true;
            stripAfterObfuscation = true;
            applyToMembers = true;
            feature = "";
        }

        private bool exclude;

        private bool stripAfterObfuscation;

        private bool applyToMembers;

        private string feature;
    }
}
