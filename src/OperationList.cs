using System.Collections.Generic;

namespace MiniMIPS
{
  public class OperationList : List<Operation>
  {
    /// <summary>
    /// Construct the list of the available operations, with their op codes
    /// </summary> 
    public OperationList()
    {
      // Take instruction name (as a string), operation type (R/I/J-type) and then the "function"
      this.Add(new Operation("add", OpType.RType, OpFunc.Add));
      this.Add(new Operation("sub", OpType.RType, OpFunc.Sub));
      this.Add(new Operation("and", OpType.RType, OpFunc.And));
      this.Add(new Operation("or", OpType.RType, OpFunc.Or));
      // Names are lower case and Equals compares them, so lookups must match case. addi differs
      // from add only by type.
      this.Add(new Operation("addi", OpType.IType, OpFunc.Add));
      this.Add(new Operation("lw", OpType.IType, OpFunc.Load));
      this.Add(new Operation("sw", OpType.IType, OpFunc.Store));
      this.Add(new Operation("beq", OpType.IType, OpFunc.BranchEq));
      this.Add(new Operation("j", OpType.JType, OpFunc.Jump));
    }
  }
}
