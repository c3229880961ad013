/*
 * Simulates the machine with 8-bit signed registers, a sparse byte-addressed memory and a program
 * counter over a list of instructions. Register wraps every write to -128..127 through Int8, and
 * the RegisterIO at index 7 separates what instructions write (the LEDs) from what they read (the
 * switches). Each Step call runs the instruction at PC through Process, which increments PC first
 * and uses Func as a shared ALU before writing back a register, memory or a new PC.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MiniMIPS
{
  public class Register
  {
    protected int m_value;

    public Register()
    {
      m_value = 0;
    }

    public virtual int Value
    {
      get
      {
        return this.m_value;
      }

      set
      {
        // Wraps to signed 8 bits, e.g. 200 is stored as -56 and 300 as 44.
        this.m_value = Int8.Signed(value);
      }
    }

    public virtual int UValue
    {
      get
      {
        return Int8.Unsigned(this.m_value);
      }
    }

    public override bool Equals(object obj)
    {
      if (obj is Register)
      {
        Register other = (Register)obj;
        return (other.Value == this.Value);
      }

      return false;
    }

    public override int GetHashCode()
    {
      return this.Value.GetHashCode();
    }
  }

  public class RegisterIO : Register
  {
    private int m_get_value;

    public RegisterIO()
    {
      m_get_value = 0;
    }

    public override int Value
    {
      get
      {
        // Reads return the switch input while writes go to the inherited LED value, so an
        // instruction cannot read back what it wrote to register 7.
        return this.m_get_value;
      }
      set
      {
        base.Value = value;
      }
    }

    public int SetValue
    {
      get
      {
        return this.m_value;
      }
      set
      {
        base.Value = value;
      }
    }

    public int GetValue
    {
      get
      {
        return this.m_get_value;
      }
      set
      {
        this.m_get_value = Int8.Signed(value);
      }
    }
  }

  public static class Int8
  {
    public static int Signed(int i)
    {
      int j;
      // The C# remainder keeps the sign of i, so adding 256 and taking the remainder again maps
      // e.g. -1 to 255 before values from 128 up turn negative.
      j = (i % 256 + 256) % 256;
      return (j < 128) ? j : (j - 256);
    }

    public static int Unsigned(int i)
    {
      int j;
      j = Signed(i);
      return (j < 0) ? (256 + j) : j;
    }
  }

  public class Simulator
  {
    // Keep track of all registers and memory, and the current program (list of operations) and the program counter.
    public int PC;
    public List<Register> Registers;
    public Dictionary<int, int> Memory;

    List<Instruction> Instructions;

    public Simulator(List<Instruction> instructs)
    {
      Instructions = instructs;
      Registers = new List<Register>();
      Memory = new Dictionary<int, int>();
      // Plain registers fill indexes 0 to 6; index 7 is the I/O register that LEDs and SWs cast
      // back to RegisterIO.
      for(int i = 0; i < (int)RegsS.SWs; i++)
      { Registers.Add(new Register()); }
      Registers.Add(new RegisterIO());
      this.PC = 0;

      this.LEDs = 0;
      this.SWs = 0;
    }

    public int LEDs
    {
      // Shortcut method to access LEDs
      get
      {
        RegisterIO reg = (RegisterIO)Registers[(int)RegsD.LEDs];
        return reg.SetValue;
      }
      set
      {
        RegisterIO reg = (RegisterIO)Registers[(int)RegsD.LEDs];
        reg.SetValue = value;
      }
    }

    public int SWs
    {
      // Shortcut method to access SWs
        get
      {
        // SWs and LEDs are the same register 7, so the LEDs index is correct here.
        RegisterIO reg = (RegisterIO)Registers[(int)RegsD.LEDs];
        return reg.GetValue;
      }
      set
      {
        RegisterIO reg = (RegisterIO)Registers[(int)RegsD.LEDs];
        reg.GetValue = value;
      }
    }

    private void Process(Instruction ins)
    {
      // PC moves past this instruction first, so a branch offset counts from the next one: beq at
      // 3 with Imm -2 goes to 2.
      PC++;
      if (ins.Op.Type == OpType.RType)
      {
        Registers[ins.Rd].Value = Func(Registers[ins.Rs].Value, Registers[ins.Rt].Value, ins.Op.Func);
      }
      else if (ins.Op.Type == OpType.IType)
      {
        int result = Func(Registers[ins.Rs].Value, ins.Imm, ins.Op.Func);
        // Func leaves the sum unwrapped, so the address is wrapped here, e.g. base -2 plus offset
        // 1 gives address 255.
        int mem_id = Int8.Unsigned(result);

        if (ins.Op.Func == OpFunc.Add)
        { Registers[ins.Rt].Value = result; }
        else if (ins.Op.Func == OpFunc.Load)
        {
          // Memory holds only stored addresses; any other address reads as 0.
          if (Memory.ContainsKey(mem_id))
          { Registers[ins.Rt].Value = Memory[mem_id]; }
          else
          { Registers[ins.Rt].Value = 0; }
        }
        else if (ins.Op.Func == OpFunc.Store)
        {
          if (Memory.ContainsKey(mem_id))
          { Memory[mem_id] = Registers[ins.Rt].Value; }
          else
          { Memory.Add(mem_id, Registers[ins.Rt].Value); }
        }
        else if (ins.Op.Func == OpFunc.BranchEq)
        {
          // Func returned 0 here, so only this comparison decides the branch.
          if ((Registers[ins.Rt].Value == Registers[ins.Rs].Value))
          { PC += ins.Imm; }
        }
      }
      else if (ins.Op.Type == OpType.JType)
      {
        PC = ins.Addr;
      }
    }

    /// <summary>
    /// Results are left unwrapped; the Register setter and mem_id wrap them.
    /// </summary>
    private int Func(int a, int b, OpFunc func)
    {
      switch (func)
      {
        case OpFunc.Add:
        case OpFunc.Load:
        case OpFunc.Store:
          {
            return a + b;
          }
        case OpFunc.And:
          {
            return a & b;
          }
        case OpFunc.Sub:
          {
            return a - b;
          }
        case OpFunc.BranchEq:
          {
            return 0;
          }
        case OpFunc.Or:
          {
            return a | b;
          }
        default:
          {
            throw new System.Exception("Unrecognised OpFunc");
          }
      }
    }

    public Status Step() // Just perform a single step
    {
      if((PC >= 0) && (PC < Instructions.Count))
      {
        // Operate normally
        Process(Instructions[PC]);
        return Status.Ready;
      }
      else if(PC == Instructions.Count)
      {
        // PC stays just past the last instruction, so further calls keep returning Done without
        // running anything.
        return Status.Done;
      }
      else
      {
        // Program counter is out of bounds, so exit now
        return Status.OutOfBounds;
      }
    }
  }

  public enum Status
  {
    Ready = 0,
    OutOfBounds = 1,
    Done = 2,
  }
}
