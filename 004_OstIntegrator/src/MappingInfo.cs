using System;
using System.Windows.Forms;
using Ost3xLib;
using System.Xml;

namespace OstIntegrator
{
  /// <summary>
  /// Represents an Ost assignment mapping conditional information object.
  /// </summary>
  /// <remarks>
  /// This class is used to store extended information related
  /// to a mapping of assignment cost items / estimate assembly
  /// properties to ost condition quantities/estimate properties.
  /// Within an Ost assignment item/estimate assembly.
  /// </remarks>
  public class MappingInfo : ICloneable
  {
    /// <summary>
    /// Xml entity name for a Mapping.
    /// </summary>
    public const string entMapping = "Mapping";
    /// <summary>
    /// Property name in Entity for the user's variable name
    /// </summary>
    public const string attVariableName = "VariableName";
    /// <summary>
    /// Property name in Entity for the condition's quantity/property name
    /// </summary>
    public const string attPropertyName = "PropertyName";
    /// <summary>
    /// Property name in Entity for conversiont factor
    /// </summary>
    public const string attConversionFactor = "ConversionFactor";
    /// <summary>
    /// Property name in Entity for getting the inverse of the quantity.
    /// </summary>
    public const string attInvertFactor = "InvertFactor";
    /// <summary>
    /// Property name in Entity for the quantity.
    /// </summary>
    public const string attQuantity = "Quantity";


    /// <summary>
    /// Name of variable in OST 3 estimate item/assembly.
    /// </summary>
    public string VariableName
    {
      get;
      set;
    }


    /// <summary>
    /// Name of source for value in OST condition quantity.
    /// </summary>
    /// <remarks>
    /// This maybe one of the quantity names or a custom named quantity.
    /// </remarks>
    public string PropertyName
    {
      get;
      set;
    }


    /// <summary>
    /// A conversion factor to convert from one quantity to another.
    /// </summary>
    /// <remarks>
    /// This string is a real number that is multiplied by the quantity above.
    /// </remarks>
    public string ConversionFactor
    {
      get;
      set;
    }


    /// <summary>
    /// Whether to invert the factor applied to the quantity.
    /// </summary>
    public bool InvertFactor
    {
      get;
      set;
    }


    /// <summary>
    /// The quantity, when the PropertyName is not used.
    /// </summary>
    public string Quantity
    {
      get;
      set;
    }


    /// <summary>
    /// Constructor for MappingInfo class
    /// </summary>
    /// <param name="name">name of estimate variable item/assembly</param>
    public MappingInfo(string name)
    {
      // Every string property starts as empty rather than null, so XmlStore and the empty checks
      // behave predictably.
      VariableName = name;
      PropertyName = "";
      ConversionFactor = "";
      InvertFactor = false;
      Quantity = "";
    }


    /// <summary>
    /// Make a copy of this object
    /// </summary>
    /// <returns>a copy of this object</returns>
    public object Clone()
    {
      // All five fields are copied. Strings are immutable, so the copy does not change when the
      // source does.
      MappingInfo mi = new MappingInfo(VariableName);
      mi.PropertyName = PropertyName;
      mi.ConversionFactor = ConversionFactor;
      mi.InvertFactor = InvertFactor;
      mi.Quantity = Quantity;
      return mi;
    }


    /// <summary>
    /// Stores the information to the specified xml document object as a seperate
    /// xml element within the provided parent element. This function should be
    /// overridden in all derived classes, at least to saving the extended properties
    /// of each derived class. And it should also call this base class function,
    /// or duplicate it's functionality at the beginning of the function.
    /// </summary>
    /// <param name="element">the parent xml database element (xml element)</param>
    public void XmlStore(XmlElement element)
    {
      XmlElement entity = element.OwnerDocument.CreateElement(entMapping);
      element.AppendChild(entity);

      XmlAttribute prop = element.OwnerDocument.CreateAttribute(attVariableName);
      prop.Value = VariableName;
      entity.Attributes.Append(prop);

      prop = element.OwnerDocument.CreateAttribute(attPropertyName);
      prop.Value = PropertyName;
      entity.Attributes.Append(prop);

      prop = element.OwnerDocument.CreateAttribute(attConversionFactor);
      prop.Value = ConversionFactor;
      entity.Attributes.Append(prop);

      prop = element.OwnerDocument.CreateAttribute(attInvertFactor);
      // The value is stored in lowercase, matching the exact "true" comparison used on load.
      prop.Value = (InvertFactor ? "true" : "false");
      entity.Attributes.Append(prop);

      prop = element.OwnerDocument.CreateAttribute(attQuantity);
      prop.Value = Quantity;
      entity.Attributes.Append(prop);
    }


    /// <summary>
    /// loads the information from the specified xml document object from
    /// it's corresponding xml element. This function should be
    /// overridden in all derived classes, at least to restore the extended
    /// properties of each derived class. And it should also call this base
    /// class function, or duplicate it's functionality at the beginning,
    /// or end of the function.
    /// </summary>
    /// <param name="element">the parent xml database element (xml element)</param>
    public void XmlLoad(XmlElement element)
    {
    }
  }
}
