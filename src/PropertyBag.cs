/*
 * Presents a list of MemberDescriptor entries to a property grid as editable properties, without
 * storing any edited value itself. GetProperties wraps each entry in a MemberPropertyDescriptor.
 * The grid's reads and writes then come back through GetValue and SetValue, which pass a
 * ValueChangedEventArgs to the handlers added with AddGetValueHandler and AddSetValueHandler. The
 * remaining ICustomTypeDescriptor members return TypeDescriptor's defaults for this instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;

namespace MELSALIO.Localization.Classes.PropertyGrid
{
	/// <summary>
	/// A bag whose properties a property grid shows and edits: one property per MemberDescriptor,
	/// read and written through the bag's handlers.
	/// </summary>
	public class PropertyBag : ICustomTypeDescriptor
	{
		/// <summary>
		/// Read afresh on every GetProperties call, so entries added through the list that
		/// PropertySectionsInfo returns show up on the next call.
		/// </summary>
		private List<MemberDescriptor> sections = new List<MemberDescriptor>();
		/// <summary>
		/// Multicast delegates: each Add call combines one more handler with +=, and each field
		/// stays null until its first handler is added.
		/// </summary>
		private PropertyBagHandler getValueHandler;
		private PropertyBagHandler setValueHandler;

		public List<MemberDescriptor> PropertySectionsInfo()
		{
			return sections;
		}

		public void AddGetValueHandler(PropertyBagHandler handler)
		{
			getValueHandler += handler;
		}

		public void AddSetValueHandler(PropertyBagHandler handler)
		{
			setValueHandler += handler;
		}

		/// <summary>
		/// With no read handler added nothing runs, and GetValue returns whatever the args held
		/// when they were built.
		/// </summary>
		protected virtual void OnPropertyRead(ValueChangedEventArgs e)
		{
			if (getValueHandler != null)
			{
				getValueHandler(this, e);
			}
		}

		/// <summary>
		/// With no write handler added the new value is dropped and goes nowhere.
		/// </summary>
		protected virtual void OnPropertyWrite(ValueChangedEventArgs e)
		{
			if (setValueHandler != null)
			{
				setValueHandler(this, e);
			}
		}

		/// <summary>
		/// Each null or empty string leaves its attribute out, so the grid falls back to its
		/// defaults; an entry with only a display name, for example, yields one
		/// DisplayNameAttribute. The editor is named by a type-name string, with UITypeEditor as
		/// its base type.
		/// </summary>
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			List<PropertyDescriptor> properties = new List<PropertyDescriptor>();
			foreach (MemberDescriptor item in sections)
			{
				List<Attribute> list = new List<Attribute>();
				if (!string.IsNullOrEmpty(item.Category()))
				{
					list.Add(new CategoryAttribute(item.Category()));
				}
				if (!string.IsNullOrEmpty(item.Description()))
				{
					list.Add(new DescriptionAttribute(item.Description()));
				}
				if (!string.IsNullOrEmpty(item.DisplayName()))
				{
					list.Add(new DisplayNameAttribute(item.DisplayName()));
				}
				if (!string.IsNullOrEmpty(item.EditorType()))
				{
					list.Add(new EditorAttribute(item.EditorType(), typeof(UITypeEditor)));
				}
				properties.Add(new MemberPropertyDescriptor(this, item, list.ToArray()));
			}
			return new PropertyDescriptorCollection(properties.ToArray());
		}

		public PropertyDescriptorCollection GetProperties()
		{
			return GetProperties(null);
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return null;
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		/// <summary>
		/// Every descriptor's owner is the bag, so the grid passes the bag as the component to
		/// GetValue and SetValue.
		/// </summary>
		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		/// <summary>
		/// Reading starts from the descriptor's value and gives back what the read handlers set;
		/// writing hands the new value to the write handlers.
		/// </summary>
		private sealed class MemberPropertyDescriptor : PropertyDescriptor
		{
			private PropertyBag bag;
			private MemberDescriptor item;

			public MemberPropertyDescriptor(PropertyBag owner, MemberDescriptor member, Attribute[] attributes)
				: base(member.Name(), attributes)
			{
				bag = owner;
				item = member;
			}

			public override Type ComponentType
			{
				get { return typeof(PropertyBag); }
			}

			public override bool IsReadOnly
			{
				get { return false; }
			}

			public override Type PropertyType
			{
				// Type.GetType returns null when the name cannot be resolved, so types outside the
				// core library and this assembly need an assembly-qualified name.
				get { return Type.GetType(item.TypeName()); }
			}

			public override bool CanResetValue(object component)
			{
				return false;
			}

			public override void ResetValue(object component)
			{
			}

			/// <summary>
			/// False keeps the grid from showing values in bold as changed from a default.
			/// </summary>
			public override bool ShouldSerializeValue(object component)
			{
				return false;
			}

			public override object GetValue(object component)
			{
				ValueChangedEventArgs e = new ValueChangedEventArgs(item, item.Value());
				bag.OnPropertyRead(e);
				return e.GetValue();
			}

			public override void SetValue(object component, object value)
			{
				// The entry itself is not changed here, so the next read starts again from
				// item.Value().
				bag.OnPropertyWrite(new ValueChangedEventArgs(item, value));
			}
		}
	}
}
