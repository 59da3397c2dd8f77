/*
 * Mru window list contract: RemoveAll empties it, and Add places an IntPtr window at an index.
 */
using System;
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Services
{
    public interface IMruWindowsInternal
    {
		void RemoveAll();
		void Add(int index, IntPtr aVeeWindow);
	}
}
