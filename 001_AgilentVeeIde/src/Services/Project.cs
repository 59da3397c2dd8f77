/*
 * Represents a project in a solution, holding its parent solution and a SourceFile built from the
 * given file name. Both are exposed only through explicit IProject properties, and each property
 * calls the inherited CheckSolutionValid before returning.
 */
using Agilent.Vee.ObjectModel;
using Agilent.Vee.Services;

namespace Agilent.Vee.Ide.Services
{
    public class Project : SolutionElement, IProject
    {
        private ISourceFile m_sourceFile;
        private ISolution m_solution;

        public Project(ISolution solution, string sourceFileName)
        {
            m_solution = solution;
            m_sourceFile = new SourceFile(sourceFileName);
            CreateProjectInfo();
        }

        private void CreateProjectInfo()
        {
        }

        ISourceFile IProject.SourceFile
        {
            get
            {
                CheckSolutionValid();
                return m_sourceFile;
            }
        }

        ISolution IProject.Solution
        {
            get
            {
                CheckSolutionValid();
                return m_solution;
            }
        }
    }
}
