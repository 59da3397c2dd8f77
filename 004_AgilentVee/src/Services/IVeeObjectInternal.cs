/*
 * Internal hooks for an object: its native target handle, a handle comparison, and notifications
 * for description, title and highlight changes.
 */
using System;

namespace Agilent.Vee.Services
{
    public interface IVeeObjectInternal
    {
        IntPtr Target { get; }
        void DescriptionChanged();
        void NPortDeviceHightlight();
        bool IsSameNPortDeviceAs(IntPtr anNPortDevice);

		void OnTitleChanged();
    }
}
