namespace BriveNix.BrasaTecRecipe
{
	/// <summary>
	/// Summary description for StepOpcode.
	/// The opcode data can be represented in three ways, meaning there are three
	/// different ways to process the opcode actions.
	/// In the old software, opcode was processed based on the opcode number (2 digit)
	/// 1. Then the REAL description
	/// 2. Atm (Loop1) - the first digit, indexing the table based on bits 8 - 12
	/// 3. temp(Loop2) - the second digit, indexing the table based on bits 1- 7
	/// </summary>
	/// 
	public class StepOpcode
	{
		private short _opcode;
		private bool  _active;
		private string _description;
		private StepOpcodeValue _atm;		// bits 1-8
		private StepOpcodeValue _temp;		// bits 9-16
        private StepOpcodeValue _option;    // bits 1-4 in values table

		/// <summary>
		/// Defaults are opcode 0, description "no opcode" and active. Each instance gets its own
		/// Atm, Temp and Option value objects, so instances share none.
		/// </summary>
		public StepOpcode()
		{
			OpcodeValue = 0;
			Description = "no opcode";
			Loop1       = new StepOpcodeValue(StepOpcodeType.Atm);
			Loop2       = new StepOpcodeValue(StepOpcodeType.Temp);
            Option      = new StepOpcodeValue(StepOpcodeType.Option);
            Active      = true;
		}

		/// <summary>
		/// Same as the default constructor except for value and description. The loop and option
		/// values are not derived from OpcodeDataValue here.
		/// </summary>
		public StepOpcode(string OpcodeDescription, short OpcodeDataValue)
		{
			OpcodeValue = OpcodeDataValue;
			Description = OpcodeDescription;
			Loop1       = new StepOpcodeValue(StepOpcodeType.Atm);
			Loop2       = new StepOpcodeValue(StepOpcodeType.Temp);
            Option      = new StepOpcodeValue(StepOpcodeType.Option);
			Active      = true;
		}


		public short OpcodeValue
		{
			get { return _opcode; }
			set { _opcode = value; }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		/// <summary>
		/// Loop1 holds the Atm-typed value and Loop2 the Temp-typed one, matching the constructors.
		/// </summary>
		public StepOpcodeValue Loop1			// 5 bits:  32 values
		{
			get { return _atm; }
			set { _atm = value; }
		}

		public StepOpcodeValue Loop2			// 7 bits: 128 values
		{
			get { return _temp; }
			set { _temp = value; }
		}

        public StepOpcodeValue Option           // 4 bits: 16 values
        {
            get { return _option; }
            set { _option = value; }
        }

		public bool Active
		{
			get { return _active; }
			set { _active = value; }
		}

	}
}
