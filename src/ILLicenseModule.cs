/*
 * Declares an internal class with no fields, properties or methods.
 */
using System.Net.NetworkInformation;

internal class ILLicenseModule
{

}
