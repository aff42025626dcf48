/*
 * Applies localized Text values to a form's controls at run time. It reflects over the form's own
 * non-public instance fields, looks up a string for each control that has a Text property in the
 * form type's resources for the given culture, and assigns it.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using System.Globalization;

namespace Imazer
{
	internal sealed class LocalizableHelper
	{
		public static void TranslateFormTo(Form form, CultureInfo cultureInfo)
		{
			Type formType = form.GetType();
			ResourceManager resManager = new ResourceManager(formType);
			// DeclaredOnly skips fields inherited from base form classes, so only controls
			// declared in the concrete form class are translated.
			FieldInfo[] fieldInfos = formType.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.NonPublic);
			foreach (FieldInfo fieldInfo in fieldInfos)
			{
				PropertyInfo propInfo = fieldInfo.FieldType.GetProperty("Text");
				if (propInfo != null)
				{
					// The resource key is "fieldName.Text". A missing key gives null, and that
					// control keeps its text.
					string text = (string)resManager.GetObject(fieldInfo.Name + "." + propInfo.Name, cultureInfo);
					Object control = fieldInfo.GetValue(form);
					if (control != null && text != null)
						propInfo.SetValue(control, text, null);
				}
			}
		}
	}
}
