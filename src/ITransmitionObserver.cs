/*
 * Declares callbacks that receive transmission progress as an integer, plus status and result
 * messages.
 */
using System;

namespace KompletacjaMELRATRA
{
    public interface ITransmitionObserver
    {
        void UpdateTransmissionProgress(int progress);

        void UpdateTransmissionMessage(String message);

        void UpdateResultMessage(String message);
    }
}
