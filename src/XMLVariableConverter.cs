/*
 * Declares an empty class with no fields, properties or methods.
 */
using UnityEngine;
using System.Xml.Serialization;

public class XMLVariableConverter
{
	
}
