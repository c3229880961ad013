/*
 * Models one 16-bit instruction as an Operation plus three integer slots whose meaning depends on
 * the operation type. For R-type the slots are Rd, Rs and Rt; for I-type they are Rt, Rs and Imm;
 * for J-type slot 0 is the jump address. The field accessors map those slots and throw when asked
 * for a field the type lacks. Binary packs the fields after a 4-bit op code, Hex and VHDL are
 * derived from Binary, and ToString renders assembly text from the register enum names.
 */
using System.Collections.Generic;
using System;

namespace MiniMIPS
{
    [Serializable()]
    public class Instruction
    {
        private Operation m_op = new Operation();
        public List<int> Params;
        public string Comments = "";

        public Instruction()
        {
            // Op is assigned before Params exists, which works only because m_op and the new
            // default Operation are both R-type, so the setter skips the branch that indexes
            // Params.
            Op = new Operation();
            Params = new List<int>();
            // R-type and I-type accessors read slots 0 to 2, so the list must hold three entries.
            for (int i = 0; i < 3; i++)
            {
                Params.Add(0);
            }
        }

        // Initialize From Assembly
        public Instruction(Operation op, List<int> param)
        {
            m_op = op;
            Params = param;
        }

        public Operation Op
        {
            get { return m_op; }
            set
            {
                //If we switch Types (I,R,J)
                //Wipe the parameters so at this stage we dont have code that 
                //cannot be represented by an RType instruction
                if(value.Type != m_op.Type) 
                {
                    // A new J-type starts at address 0; any other type gets 1 in slot 0, register
                    // r1, since RegsD has no r0.
                    if(value.Type == OpType.JType) 
                    {
                        Params[0] = 0;
                    } else 
                    {
                        Params[0] = 1;
                    }
                    for(int i = 1; i < 3; i++) 
                    {
                        Params[i] = 0;
                    }
                }
                m_op = value;
            }
        }

        public int Rd
        {
            get
            {
                if (Op.Type != OpType.RType)
                    throw new Exception("Got Rd of Non-RType");
                return Params[0];
            }
        }

        public int Rt
        {
            get
            {
                if (Op.Type == OpType.JType)
                    throw new Exception("Got Rt of JType");
                // I-type keeps Rt in slot 0 where R-type keeps Rd, so slot 0 is the first register
                // written in assembly for both formats.
                if (Op.Type == OpType.IType)
                    return Params[0];
                return Params[2];
            }
        }

        public int Rs
        {
            get
            {
                if (Op.Type == OpType.JType)
                    throw new Exception("Got Rs of JType");
                return Params[1];
            }
        }

        public int Imm
        {
            get
            {
                if (Op.Type != OpType.IType)
                    throw new Exception("Got Imm of Non-IType");
                return Params[2];
            }
        }

        public int Addr
        {
            get
            {
                if (Op.Type != OpType.JType)
                    throw new Exception("Got Addr of Non-JType");
                // Slot 0 is wrapped to 0..255, e.g. -1 becomes 255.
                return Int8.Unsigned(Params[0]);
            }
        }

        public string Hex
        {
            get
            {
                ushort val = Convert.ToUInt16(Binary,2);
                // X2 gives as few as two digits, so PadLeft fills to four, e.g. 0x48 becomes 0048.
                return String.Format("{0:X2}",val).PadLeft(4, '0');
            }
        }
        

        public string Binary
        {
            get
            {
                // R-type field order is opcode, Rs, Rt, Rd, func; e.g. add $r1, $r2, $r3 gives
                // 0000 010 011 001 000, which Hex shows as 04C8.
                string ret = BinaryString.FromUInt(Op.OpCode, 4);
                 
                if(Op.Type == OpType.RType) 
                {
                    ret += BinaryString.FromInt(Rs, 3);
                    ret += BinaryString.FromInt(Rt, 3);
                    ret += BinaryString.FromInt(Rd, 3);
                    ret += BinaryString.FromUInt(Op.FuncCode, 3);
                } 
                else if(Op.Type == OpType.IType) 
                {
                    ret += BinaryString.FromInt(Rs, 3);
                    ret += BinaryString.FromInt(Rt, 3);
                    ret += BinaryString.FromInt(Imm, 6);
                } 
                else if(Op.Type == OpType.JType) 
                {
                    // J-type pads 5 zero bits so the 7-bit address ends the 16-bit word.
                    ret += BinaryString.FromInt(0, 5);
                    ret += BinaryString.FromInt(Addr, 7);
                } 
                else 
                {
                    throw new Exception("Unknown OpType");
                }
                if(ret.Length != 16)
                    throw new Exception("Incorrect Binary Instruction Length");
                return ret;
            }
        }

        public override string ToString()
        {
            string ret = Op.Name.PadRight(4,' ');
            if (Op.Type == OpType.RType)
            {
                ret += " $" + Enum.GetName(typeof(RegsD), Rd);
                ret += ", $" + Enum.GetName(typeof(RegsS), Rs);
                ret += ", $" + Enum.GetName(typeof(RegsS), Rt);
            }
            else if (Op.Type == OpType.IType)
            {
                // Branch and store only read Rt, so it is named from the source list, where 7 is
                // SWs; addi and lw write Rt, so 7 shows as LEDs.
                if (Op.Func == OpFunc.BranchEq || Op.Func == OpFunc.Store)
                    ret += " $" + Enum.GetName(typeof(RegsS), Rt);
                else
                    ret += " $" + Enum.GetName(typeof(RegsD), Rt);


                // Memory operations use offset(base) form, e.g. lw $r1, 4($r2).
                if (Op.Func == OpFunc.Load || Op.Func == OpFunc.Store)
                {
                    ret += ", " + Imm.ToString();
                    ret += "($" + Enum.GetName(typeof(RegsS), Rs)+")";
                }
                else
                {
                    ret += ", $" + Enum.GetName(typeof(RegsS), Rs);
                    ret += ", " + Imm.ToString();
                }
            }
            else if (Op.Type == OpType.JType)
            {
                ret += " " + Addr.ToString();
            }
            return ret;
        }

        public string VHDL
        {
            get
            {
                // Splits the four hex digits into two byte literals, e.g. x"04",x"C8".
                return "x\"" + Hex.Substring(0,2)+"\",x\""+ Hex.Substring(2,2) +"\"";
            }
        }
    }
}
