/*
 * Exercises the Simulator directly, without the form: register arithmetic and its eight-bit wrap,
 * byte-addressed memory, branches and jumps, and the sixteen-bit encodings of instructions. Line
 * builds an instruction from an op name and three fields, and Steps runs a program a given number
 * of steps, asserting that each returns Ready.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace MiniMIPS.Tests
{
    public class SimulatorTests
    {
        static Instruction Line(string op, int a, int b, int c)
        {
            Instruction line = new Instruction();
            line.Op = new OperationList().Find(o => o.Name == op);
            line.Params = new List<int> { a, b, c };
            return line;
        }

        static Simulator Steps(int count, params Instruction[] program)
        {
            Simulator sim = new Simulator(program.ToList());
            for (int i = 0; i < count; i++)
                Assert.Equal(Status.Ready, sim.Step());
            return sim;
        }

        [Fact]
        public void RTypeOpsAndAddiWorkOnTheRegisters()
        {
            Simulator sim = Steps(6, Line("addi", 1, 0, 12), Line("addi", 2, 0, 10), Line("add", 3, 1, 2),
                Line("sub", 4, 2, 1), Line("and", 5, 1, 2), Line("or", 6, 1, 2));
            // r4 = 10 - 12 = -2, r5 = 12 & 10 = 8 and r6 = 12 | 10 = 14, while UValue shows -2 as
            // 254.
            Assert.Equal(new[] { 0, 12, 10, 22, -2, 8, 14 }, sim.Registers.Take(7).Select(r => r.Value));
            Assert.Equal(254, sim.Registers[4].UValue);
        }

        [Fact]
        public void ResultsWrapToEightBits()
        {
            // Trace: -32 doubles to -64, then to -128; -128 - 1 = -129 wraps to 127, and 127 + 127
            // = 254 wraps to -2.
            Simulator sim = Steps(6, Line("addi", 1, 0, -32), Line("add", 1, 1, 1), Line("add", 1, 1, 1),
                Line("addi", 3, 0, 1), Line("sub", 2, 1, 3), Line("add", 4, 2, 2));
            Assert.Equal(-128, sim.Registers[1].Value);
            Assert.Equal(127, sim.Registers[2].Value);
            Assert.Equal(127, sim.Registers[2].UValue);
            Assert.Equal(-2, sim.Registers[4].Value);
        }

        [Fact]
        public void StoreAndLoadUseByteAddressedMemory()
        {
            // sw 1,1,0 stores at address r1 + 0 = -1, which wraps to 255, and lw from address 9,
            // never written, reads 0.
            Simulator sim = Steps(5, Line("addi", 1, 0, -1), Line("sw", 1, 0, 4), Line("lw", 2, 0, 4),
                Line("lw", 3, 0, 9), Line("sw", 1, 1, 0));
            Assert.Equal(-1, sim.Registers[2].Value);
            Assert.Equal(0, sim.Registers[3].Value);
            Assert.Equal(new Dictionary<int, int> { { 4, -1 }, { 255, -1 } }, sim.Memory);
        }

        [Fact]
        public void BranchesAndJumpsMoveThePc()
        {
            // beq at 0 with offset 1 jumps to 0 + 1 + 1 = 2. beq at 3 is not taken because r2 = 3,
            // so the PC moves to 4. j 6 then skips the second addi, so r1 stays 0.
            Simulator sim = new Simulator(new List<Instruction> { Line("beq", 0, 0, 1), Line("addi", 1, 0, 1),
                Line("addi", 2, 0, 3), Line("beq", 2, 0, 5), Line("j", 6, 0, 0), Line("addi", 1, 0, 1), Line("add", 3, 2, 2) });
            List<int> pcs = new List<int>();
            while (sim.Step() == Status.Ready)
                pcs.Add(sim.PC);
            Assert.Equal(new[] { 2, 3, 4, 6, 7 }, pcs);
            Assert.Equal(Status.Done, sim.Step());
            Assert.Equal(0, sim.Registers[1].Value);

            // The jump itself returns Ready, and the next step finds the PC out of bounds, at 9 or
            // at 0 + 1 - 5 = -4.
            Assert.Equal(Status.OutOfBounds, Steps(1, Line("j", 9, 0, 0)).Step());
            Assert.Equal(Status.OutOfBounds, Steps(1, Line("beq", 0, 0, -5)).Step());
        }

        [Fact]
        public void InstructionsEncodeToSixteenBits()
        {
            Instruction sub = Line("sub", 3, 1, 2), addi = Line("addi", 2, 1, -3), j = Line("j", 5, 0, 0);
            // The bits split as a 0000 opcode, rs 001, rt 010, rd 011 and a final 010 field, which
            // is 029A in hex.
            Assert.Equal("0000001010011010", sub.Binary);
            Assert.Equal("029A", sub.Hex);
            // For addi 2,1,-3 the bits are 0100, rs 001, rt 010, then -3 as the six-bit 111101.
            Assert.Equal("0100001010111101", addi.Binary);
            Assert.Equal("42BD", addi.Hex);
            Assert.Equal("42BD", new Instruction(addi.Op, new List<int> { 2, 1, -3 }).Hex);
            Assert.Equal("0010000000000101", j.Binary);
            // The VHDL form writes the two bytes as literals, high byte first.
            Assert.Equal("x\"20\",x\"05\"", j.VHDL);
        }
    }
}
