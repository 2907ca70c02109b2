/*
 * Declares a callback signature that takes a single Transmission argument.
 */
namespace TCSConfigurator.Logic.Communication
{
    public delegate void TransmissionEvent(Transmission transmission);
}
