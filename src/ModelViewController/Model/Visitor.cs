namespace Report.Code.ModelViewController.Model {
    public abstract class Visitor {
        /// <summary>
        /// see http://www.dofactory.com/Patterns/PatternVisitor.aspx
        /// 
        /// TreeFile and TreeDirectory have a visit-method that is called by the Visitor. 
        /// In this method they call visit(this). But because this == TreeFile it will call visit(TreeFile) insted of 
        ///   visit(TreeDirectory) even though the type is TreeDirectory. visit(TreeDirectory) is never called but you 
        ///   never want to visit TreeFiles and TreeDirectories at the same time. If you want to print folders and 
        ///   files with a visitor then you need to implement with visit(TreeFile file) and visit(TreeDirectory dir).
        /// </summary>
        
        public abstract void visit(TreeFile file);
        public abstract void visit(TreeDirectory dir);

    }
}
