/*
 * Builds a Windows Forms window from a configuration section. Create accepts only a window
 * element, makes a Form, and copies the element's attributes onto it through InitProperties. It
 * then creates one control for each child of the controls element that has a class attribute, sets
 * that control's properties the same way and adds it to the form. InitProperties matches each XML
 * attribute to a public property of the same name and converts the string to that property's type.
 * Create returns null for a null or differently named section, and any other exception reaches the
 * caller.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Configuration;
using System.Xml;
using System.Reflection;
using System.Runtime.Remoting;

public class WindowConfig : System.Configuration.IConfigurationSectionHandler
{
    // Creates a form object based on xml data in config file

    public virtual object Create(Object parent, Object ctx, XmlNode sec)
    {

        //  Create form
        Form myForm = null;
        XmlNode controlNode;
        Control controlInstance;
        IEnumerator enumerator = null;
        XmlNode controlsNode = null;
        ObjectHandle handle;
        string controlName;
        Assembly myAssembly = null;
        enumerator = null;
        controlNode = null;
        controlName = null;
        handle = null;
        controlInstance = null;

        if ((sec != null))
        {
            // The name check ignores case, so an element named "Window" is accepted.
            if ((!sec.Name.ToLower().Equals("window")))
            {
                return null;
            }
            else
            {
                // myForm will eventually be returned to the property that set off this handler.
                myForm = new Form();
                InitProperties(sec, myForm);

                try
                {

                    // Iterate through the list of control nodes in the config file, creating them as we go.
                    controlsNode = sec["controls"];

                    if ((controlsNode != null))
                    {
                        // Control types are looked up in the assembly that defines Form, so each
                        // class attribute must name a type there.
                        myAssembly = myForm.GetType().Module.Assembly;

                        try
                        {
                            enumerator = controlsNode.GetEnumerator();
                            while (enumerator.MoveNext())
                            {
                                controlNode = (XmlNode)enumerator.Current;
                                if ((controlNode.Attributes["class"] == null))
                                {
                                    continue;
                                }
                                // For example, class="Button" becomes
                                // "System.Windows.Forms.Button".
                                controlName = "System.Windows.Forms." + controlNode.Attributes["class"].Value;
                                handle = System.Activator.CreateInstance(myAssembly.FullName, controlName);
                                controlInstance = handle.Unwrap() as Control;
                                // Properties are set before the control is added to the form.
                                InitProperties(controlNode, controlInstance);
                                myForm.Controls.Add(controlInstance);
                            }
                        }
                        catch (Exception e)
                        {
                            throw;
                        }
                    }

                    // An exception while building controls reaches the caller instead of a partly
                    // built form.
                    return myForm;
                }
                catch (Exception e)
                {
                    throw;
                }
            }
        }
        else
        {
            return null;
        }
    }

    //  Read Attributes from node of xml file and translate it into control's properties
    private void InitProperties(XmlNode node, Control ctrl)
    {
        PropertyInfo pi;
        XmlNode currentAttribute;
        IEnumerator enumerator = null;
        currentAttribute = null;
        pi = null;
        enumerator = node.Attributes.GetEnumerator();
        while (enumerator.MoveNext())
        {
            currentAttribute = (XmlNode)enumerator.Current;
            // The lookup is case-sensitive and matches only public properties. Attributes with no
            // matching property, such as class, are ignored.
            pi = ctrl.GetType().GetProperty(currentAttribute.Name);
            if ((pi != null))
            {
                if ((pi.PropertyType.IsEnum))
                {
                    //  Set Enums
                    object valueAsEnum;
                    // Enum.Parse takes member names such as "Fill", or comma-separated names for
                    // flag enums.
                    valueAsEnum = Enum.Parse(pi.PropertyType, currentAttribute.Value);
                    pi.SetValue(ctrl, valueAsEnum, null);
                }
                else
                {
                    //  Set Simple types
                    object value;
                    // ChangeType handles IConvertible targets, for example Width="200" becomes the
                    // int 200. Types that are not IConvertible, such as Point or Color, throw
                    // InvalidCastException.
                    value = Convert.ChangeType(currentAttribute.Value, pi.PropertyType);
                    pi.SetValue(ctrl, value, null);
                }
            }
        }
    }
}
