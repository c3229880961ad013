/*
 * Enums for operations, 3-bit register indexes and instruction formats; index 7 is LEDs as a
 * destination and SWs as a source.
 */
namespace MiniMIPS
{
  public enum Op { ADD, SUB, AND, OR, ADDI, LW, SW, BEQ, J }
  public enum RegsD { r1 = 1, r2, r3, r4, r5, r6, LEDs = 7 } // Destination registers
  public enum RegsS { r0 = 0, r1, r2, r3, r4, r5, r6, SWs } // Source registers

  public enum OpFunc { Add = 0, Sub, And, Or, Load, Store, BranchEq, Jump } // Function of operation
  public enum OpType { RType = 0, IType, JType }
}
