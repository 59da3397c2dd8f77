/*
 * Project type that reuses CodeProject unchanged while also exposing itself as an
 * IApplicationProject.
 */
using Agilent.Vee.ObjectModel;

namespace Agilent.Vee.Ide.Services
{
    public class ApplicationProject : CodeProject, IApplicationProject
    {
      /// <summary>
      /// Passes both arguments straight to the base constructor and adds no setup of its own.
      /// </summary>
      public ApplicationProject (ISolution solution, string sourceFileName)
        : base (solution, sourceFileName)
      {
      }
    }
}
