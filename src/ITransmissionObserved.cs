/*
 * Declares callbacks that receive transmission status text and result text.
 */
using System;

namespace KompletacjaMELRATRA
{
    public interface ITransmissionObserved
    {
        void UpdateTransmissionMessage(String message);

        void UpdateResultMessage(String message);
    }
}
