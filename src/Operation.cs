using System;

namespace MiniMIPS
{
  // Operation is the actual operation, i.e. ADD, SUB, ADDI as an instruction
  // What we're going to do is keep track of all the operations in the program, and this is how we will define each of them

  [Serializable]
  public class Operation
  {
    public string Name;         // e.g. "ADD", "ADDI"
    public OpType Type;         // R-type, I-type, etc
    public OpFunc Func;         // The function of the operation. This is used as its own enum so we can have multiple operations with the same type, but different values. For example "ADDI" and "LW" for I-type
    
    /// <summary>
    /// Get the op code for this operation. For example if a specific R-type operation (such as ADD) is identifiable by its FuncCode, it will return 0.
    /// </summary>
    /// <returns>The operation code for this operation</returns>
    public uint OpCode
    {
      get
      {
        uint retVal;

        // All R-types share opcode 0 and are told apart by FuncCode.
        if (this.Type == OpType.RType) retVal = 0;
        else if (this.Type == OpType.IType)
        {
          // addi shares OpFunc.Add with add, so Type picks the opcode. I-type Sub, And or Or
          // throw.
          switch (this.Func)
          {
            case OpFunc.Add: retVal = 4; break;
            case OpFunc.Load: retVal = 11; break;
            case OpFunc.Store: retVal = 15; break;
            case OpFunc.BranchEq: retVal = 8; break;

            default: throw new Exception("Unrecognised IType Function");
          }
        }
        else if (this.Type == OpType.JType) retVal = 2;
        else throw new Exception("Unrecognised Operation Type and Function");

        return retVal;
      }
    }

    public uint FuncCode
    {
      get
      {
        uint retVal;
        if (this.Type == OpType.RType)
        {
          switch (this.Func)
          {
            // These 3-bit values fill the last field of an R-type word. Only the four listed
            // functions have one.
            case OpFunc.Add: retVal = 0; break;
            case OpFunc.Sub: retVal = 2; break;
            case OpFunc.And: retVal = 4; break;
            case OpFunc.Or: retVal = 5; break;

            default: throw new Exception("Unrecognised FunCode Function");
          }
        }
        else throw new Exception("Non-RType Operations Have No FuncCode");

        return retVal;
      }
    }

    #region Constructors, Operator Overloads, etc
    public override bool Equals(object obj)
    {
      if (obj is Operation)
      {
        Operation other = (Operation)obj;

        // Name comparison is case-sensitive, so the default "ADD" never equals the listed "add". A
        // null Name throws.
        return (this.Func.Equals(other.Func) && this.Name.Equals(other.Name) && this.Type.Equals(other.Type));
      }
      else return false;
    }

    public override int GetHashCode()
    {
      // checked makes an overflowing sum throw OverflowException instead of wrapping.
      checked
      {
        return (this.Func.GetHashCode() + this.Type.GetHashCode() + this.Name.GetHashCode());
      }
    }

    public Operation()
    {
      // Same type and function as the listed "add", but the name differs in case.
      this.Name = "ADD";
      this.Type = OpType.RType;
      this.Func = OpFunc.Add;
    }

    public Operation(string name, OpType type, OpFunc func)
    {
      this.Name = name;
      this.Type = type;
      this.Func = func;
    }

    public override string ToString()
    {
      return this.Name;
    }
    #endregion
  }
}
