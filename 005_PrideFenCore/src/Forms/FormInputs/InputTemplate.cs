using System;
using System.Collections.Generic;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Messaging;
using PrideFen.Core.Forms.FormInputs.ComponentsInterfaces;
using PrideFen.Core.Models;
using PrideFen.Core.Models.EForms.FieldGroups.Fields;

namespace PrideFen.Core.Forms.FormInputs
{
    /// <summary>
    /// Screen side of one form field: its values, its error and its conditional visibility and
    /// readability. Every change of Values is also sent through the default Messenger as a
    /// PropertyChangedMessage named "Values", with this input as sender.
    /// </summary>
    public abstract class InputTemplate : ObservableObject
    {
        private List<string> _values;
        private string _errorMessage;
        private bool _hasError;
        private bool _conditionalVisibility;
        private bool _conditionalReadability;

        /// <summary>
        /// Raised with the new value when ConditionalVisibility changes.
        /// </summary>
        public event EventHandler<bool> ConditionalVisibleChanged;

        /// <summary>
        /// Raised with the new value when ConditionalReadability changes.
        /// </summary>
        public event EventHandler<bool> ConditionalReadabilityChanged;

        /// <summary>
        /// Starts from a copy of the template's values; a hidden field starts invisible and a
        /// read-only one unreadable.
        /// </summary>
        protected InputTemplate(FieldTemplate pFieldTemplate)
        {
            FieldTemplate = pFieldTemplate;
            _values = pFieldTemplate.Values != null ? new List<string>(pFieldTemplate.Values) : null;
            _conditionalVisibility = !pFieldTemplate.Hidden;
            _conditionalReadability = !pFieldTemplate.ReadOnly;
            _errorMessage = "";
        }

        public FieldTemplate FieldTemplate { get; private set; }

        /// <summary>
        /// The template field id.
        /// </summary>
        public int ID
        {
            get { return FieldTemplate.TemplateFieldID; }
        }

        public string Title
        {
            get { return FieldTemplate.Title; }
        }

        /// <summary>
        /// Null until a value is set, empty once cleared.
        /// </summary>
        public List<string> Values
        {
            get { return _values; }
            set
            {
                var oldValues = _values;
                if (Set(() => Values, ref _values, value))
                {
                    Messenger.Default.Send(new PropertyChangedMessage<List<string>>(this, oldValues, value, nameof(Values)));
                }
            }
        }

        /// <summary>
        /// Setting a message sets HasError to whether it is non-empty, and always notifies
        /// HasError so that the row shows the new text.
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set
            {
                _errorMessage = value;
                _hasError = !string.IsNullOrEmpty(value);
                RaisePropertyChanged(() => ErrorMessage);
                RaisePropertyChanged(() => HasError);
            }
        }

        /// <summary>
        /// Can be set on its own, for an error without text.
        /// </summary>
        public bool HasError
        {
            get { return _hasError; }
            set { Set(() => HasError, ref _hasError, value); }
        }

        /// <summary>
        /// False while the field is hidden by a combo option or an external validation.
        /// </summary>
        public bool ConditionalVisibility
        {
            get { return _conditionalVisibility; }
            set
            {
                if (Set(() => ConditionalVisibility, ref _conditionalVisibility, value))
                {
                    ConditionalVisibleChanged?.Invoke(this, value);
                }
            }
        }

        /// <summary>
        /// False while the field is made read-only by a combo option or an external validation.
        /// </summary>
        public bool ConditionalReadability
        {
            get { return _conditionalReadability; }
            set
            {
                if (Set(() => ConditionalReadability, ref _conditionalReadability, value))
                {
                    ConditionalReadabilityChanged?.Invoke(this, value);
                }
            }
        }

        public virtual void SetValues(List<string> pValues)
        {
            Values = pValues;
        }

        /// <summary>
        /// A null or empty value clears the field; any other text becomes its only value.
        /// </summary>
        public void SetValues(string pValue)
        {
            SetValues(string.IsNullOrEmpty(pValue) ? new List<string>() : new List<string> { pValue });
        }

        /// <summary>
        /// Sets the value at a position, padding with empty values up to it. For example, position
        /// 2 of ["a"] gives ["a", "", value].
        /// </summary>
        public void SetValue(string pValue, int pPosition)
        {
            if (pPosition < 0)
            {
                return;
            }

            var values = Values != null ? new List<string>(Values) : new List<string>();
            while (values.Count <= pPosition)
            {
                values.Add("");
            }
            values[pPosition] = pValue ?? "";
            SetValues(values);
        }

        /// <summary>
        /// Empties the value at a position. Empty values at the end are dropped, so clearing the
        /// last value shortens the list; one in the middle stays as a gap to keep later positions.
        /// </summary>
        public void ClearValue(int pPosition)
        {
            if (Values == null || pPosition < 0 || pPosition >= Values.Count)
            {
                return;
            }

            var values = new List<string>(Values);
            values[pPosition] = "";
            while (values.Count > 0 && string.IsNullOrEmpty(values[values.Count - 1]))
            {
                values.RemoveAt(values.Count - 1);
            }
            SetValues(values);
        }

        public void ClearValues()
        {
            SetValues(new List<string>());
        }

        /// <summary>
        /// Drops every handler of the two conditional events, before a new row subscribes.
        /// </summary>
        public void ResetConditionalChangedEvents()
        {
            ConditionalVisibleChanged = null;
            ConditionalReadabilityChanged = null;
        }

        /// <summary>
        /// Restores the properties an external validation or a notification changed, from the
        /// template's rollback list, latest change first, and empties the list.
        /// </summary>
        public void RollBackChanges()
        {
            var changes = FieldTemplate.OriginalAffectedFieldListForRollback;
            if (changes == null || changes.Count == 0)
            {
                return;
            }

            for (var i = changes.Count - 1; i >= 0; i--)
            {
                var change = changes[i];
                switch (change.FieldProperty)
                {
                    case FieldTemplateProperty.Mandatory:
                        FieldTemplate.Mandatory = change.FieldValue;
                        break;
                    case FieldTemplateProperty.ReadOnly:
                        FieldTemplate.ReadOnly = change.FieldValue;
                        ConditionalReadability = !change.FieldValue;
                        break;
                    case FieldTemplateProperty.Hidden:
                        FieldTemplate.Hidden = change.FieldValue;
                        ConditionalVisibility = !change.FieldValue;
                        break;
                }
            }
            changes.Clear();
        }

        /// <summary>
        /// Restores the properties combo options changed on this field. Returns null when there
        /// was nothing to undo; otherwise the template field ids whose changes must be undone in
        /// turn, which is empty here and filled by a combo box with the fields its option changed.
        /// </summary>
        public virtual List<int> RollBackComboboxChanges()
        {
            var undone = false;

            if (FieldTemplate.AffectedByComboboxMandatory?.isAffected == true)
            {
                FieldTemplate.Mandatory = FieldTemplate.AffectedByComboboxMandatory.fieldOriginalValue;
                FieldTemplate.AffectedByComboboxMandatory = new AffectedProperty();
                undone = true;
            }
            if (FieldTemplate.AffectedByComboboxReadonly?.isAffected == true)
            {
                FieldTemplate.ReadOnly = FieldTemplate.AffectedByComboboxReadonly.fieldOriginalValue;
                ConditionalReadability = !FieldTemplate.ReadOnly;
                FieldTemplate.AffectedByComboboxReadonly = new AffectedProperty();
                undone = true;
            }
            if (FieldTemplate.AffectedByComboboxHidden?.isAffected == true)
            {
                FieldTemplate.Hidden = FieldTemplate.AffectedByComboboxHidden.fieldOriginalValue;
                ConditionalVisibility = !FieldTemplate.Hidden;
                FieldTemplate.AffectedByComboboxHidden = new AffectedProperty();
                undone = true;
            }

            return undone ? new List<int>() : null;
        }

        /// <summary>
        /// Opens the external app configured for the field, or the given one when the field names
        /// none the app knows. Nothing happens for an input that no external app can serve.
        /// </summary>
        protected void LaunchExternalApp(ExternalApp pExternalApp, Action<IExternalAppComponent> pDefaultAction)
        {
            var component = this as IExternalAppComponent;
            if (component == null)
            {
                return;
            }

            var action = pExternalApp?.ExternalAppID != null ? ExternalAppAction.GetAction(pExternalApp) : null;
            (action ?? pDefaultAction)?.Invoke(component);
        }
    }
}
