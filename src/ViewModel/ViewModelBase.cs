using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace Freza
{
    /// <summary>
    /// Base of the models and view models that validate their input. Each raised property change
    /// runs the property's DataAnnotations attributes; a rule whose result names several members
    /// (a pair rule) puts its message on each of them, and it clears from all of them once the
    /// rule passes. ErrorsChanged is raised for every property whose errors changed.
    /// </summary>
    public class ViewModelBase : GalaSoft.MvvmLight.ViewModelBase, INotifyDataErrorInfo
    {
        // The results of the last validation run of each property, by the property validated.
        private readonly Dictionary<string, List<ValidationResult>> _resultsBySource = new Dictionary<string, List<ValidationResult>>();

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

        /// <summary>
        /// The current messages of each property that has errors.
        /// </summary>
        public Dictionary<string, List<string>> Errors { get; } = new Dictionary<string, List<string>>();

        public bool HasErrors
        {
            get { return Errors.Count > 0; }
        }

        public IEnumerable GetErrors(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
                return Errors.Values.SelectMany(v => v).ToList();
            List<string> list;
            return Errors.TryGetValue(propertyName, out list) ? list : null;
        }

        public override void RaisePropertyChanged(string propertyName = null)
        {
            base.RaisePropertyChanged(propertyName);
            ValidateProperty(propertyName);
        }

        private void ValidateProperty(string propertyName)
        {
            HashSet<string> partners = new HashSet<string>();
            foreach (string member in Validate(propertyName))
                if (member != propertyName)
                    partners.Add(member);
            // A pair rule stands on both its members, but only one of them may carry it: run again
            // the rules of the partners and of every member whose last results named this one, so
            // a pair message clears from both once the pair is valid.
            foreach (var source in _resultsBySource.ToList())
                if (source.Key != propertyName && source.Value.Any(r => MembersOf(r, source.Key).Contains(propertyName)))
                    partners.Add(source.Key);
            foreach (string partner in partners)
                Validate(partner);
        }

        // Validates one property and returns every member whose messages may have changed.
        private IEnumerable<string> Validate(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
                return new string[0];
            PropertyInfo property = GetType().GetProperty(propertyName);
            if (property == null || !property.GetCustomAttributes<ValidationAttribute>(true).Any())
                return new string[0];

            List<ValidationResult> results = new List<ValidationResult>();
            Validator.TryValidateProperty(property.GetValue(this), new ValidationContext(this) { MemberName = propertyName }, results);

            List<ValidationResult> old;
            _resultsBySource.TryGetValue(propertyName, out old);
            _resultsBySource[propertyName] = results;

            HashSet<string> touched = new HashSet<string> { propertyName };
            foreach (ValidationResult result in (old ?? new List<ValidationResult>()).Concat(results))
                foreach (string member in MembersOf(result, propertyName))
                    touched.Add(member);
            foreach (string member in touched)
                RebuildErrors(member);
            return touched;
        }

        private static IEnumerable<string> MembersOf(ValidationResult result, string propertyName)
        {
            return result.MemberNames.Any() ? result.MemberNames : new[] { propertyName };
        }

        private void RebuildErrors(string member)
        {
            List<string> messages = _resultsBySource
                .SelectMany(s => s.Value.Where(r => MembersOf(r, s.Key).Contains(member)))
                .Select(r => r.ErrorMessage)
                .Distinct()
                .ToList();
            List<string> current;
            Errors.TryGetValue(member, out current);
            if (current != null && current.SequenceEqual(messages))
                return;
            if (messages.Count == 0 && current == null)
                return;
            if (messages.Count == 0)
                Errors.Remove(member);
            else
                Errors[member] = messages;
            ErrorsChanged?.Invoke(this, new DataErrorsChangedEventArgs(member));
        }
    }
}
