using Modbus;
using BrasaTec.Messaging.Queue;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BriveNix.BrasaTecRecipe
{
    ///<summary>
    ///StepRecipe.cs - business class SPP step recipe programming
    ///
    ///</summary>
    ///
    ///The StepRecipe object models a programming recipe for the model family of
    /// simple sequential programmers. While this class exposes a relatively
    /// simple interface there is a substantial ammount of complexity under
    /// the hood.
    ///
    ///Instantiate the object setting the type of instrument using the Model
    /// property.
    ///
    public class StepRecipe
    {
        private StepRecipeModel _srm;
        
        ///\brief Recipe data is loaded into this variable using the RecipeData property
        ///
        private List<short> _recipe_data;
        
        ///\brief Instrument Model
        ///
        private short _model = 9200;
        
        ///\brief Programmer Type
        ///
        private BrasaTec.Recipe.SPPType _sppType = BrasaTec.Recipe.SPPType.CARBON;

        public StepRecipe(short InstrumentModel)
        {
            // Model is assigned first because its setter builds RecipeInfo, and LoadNoOp needs
            // RecipeInfo.Steps and its opcode table to size and fill the recipe.
            Model = InstrumentModel;
            // The customization path is stored on the RecipeInfo just built by the Model setter,
            // so it must follow the Model assignment.
            OpcodeCustomizationPath = "";
            LoadNoOp();
        }

        public StepRecipe(short InstrumentModel,string CustomOpcodePath)
        {
            // The Model setter replaces RecipeInfo, so any customization path set before it would
            // be lost.
            Model = InstrumentModel;
            OpcodeCustomizationPath = CustomOpcodePath;
            LoadNoOp();
        }

        ///\brief OpcodeCustomizationPath
        ///
        ///Sets Opcode customizations
        ///
        public string OpcodeCustomizationPath
        {
            get
            {
                // This is delegated to RecipeInfo, so assigning Model later replaces the object
                // and drops this value.
                return RecipeInfo.OpcodeCustomizationPath;
            }
            set
            {
                RecipeInfo.OpcodeCustomizationPath = value;
            }
        }

        /// \brief Recipe
        ///
        ///Sets and gets the current object Recipe
        ///
        public List<short> RecipeData
        {
            get
            {
                return _recipe_data;
            }
            set
            {
                try
                {
                    // The caller's list is kept by reference, not copied, so the header writes and
                    // no-op rewrites below also change the caller's list.
                    _recipe_data = value;
                    // Header words 0 to 3 sit ahead of step 1, so step n starts at index n*4; word
                    // 2 is rewritten by SetChecksum and word 3 holds the checksum.
                    _recipe_data[0] = 0;
                    _recipe_data[1] = 255;
                    _recipe_data[2] = 0;
                    for (int i = 1; i <= RecipeInfo.Steps; i++)
                    {
                        // Any step whose opcode maps to NO-OP is replaced by the standard no-op
                        // form (opcode, -301, -1, 0) so that no-op steps compare and checksum
                        // alike.
                        if (IsNoOp(_recipe_data[i*4]))
                        {
                            CopyStep(i, MakeNoOp());
                        }
                    }
                }
                catch { }
            }
        }

        /// \brief Instrument Model
        /// 
        /// Sets the BrasaTec Instrument model.
        ///
        public short Model
        {
            get
            {
                return _model;
            }
            set
            {
                _model = value;
                // Each case builds a fresh StepRecipeModel, so opcode activation changes and the
                // customization path held by the old RecipeInfo are discarded.
                switch (_model) 
                {
                    case 9000:
                    case 9010:
                        RecipeInfo = new StepRecipeModel(_model, BrasaTecRecipeType.SPP);
                        RecipeInfo.Instruments = 32;
                        RecipeInfo.InternalLoops = 0;
                        break;
                    case 9005:
                        RecipeInfo = new StepRecipeModel(_model, BrasaTecRecipeType.SPP2);
                        RecipeInfo.Instruments = 32;
                        RecipeInfo.InternalLoops = 0;
                        break;
                    case 9130:
                        RecipeInfo = new StepRecipeModel(_model, BrasaTecRecipeType.SPP2SLP);
                        RecipeInfo.Instruments = 25;
                        RecipeInfo.InternalLoops = 1;
                        RecipeInfo.InputEvents = 16;
                        RecipeInfo.OutputEvents = 32;
                        break;
                    case 9205:
                        RecipeInfo = new StepRecipeModel(_model, BrasaTecRecipeType.SPP2);
                        RecipeInfo.Instruments = 25;
                        RecipeInfo.InternalLoops = 3;
                        RecipeInfo.InputEvents = 16;
                        RecipeInfo.OutputEvents = 32;
                        break;
                    case 9210:
                        RecipeInfo = new StepRecipeModel(_model, BrasaTecRecipeType.SPP24);
                        RecipeInfo.Instruments = 25;
                        RecipeInfo.InternalLoops = 3;
                        RecipeInfo.InputEvents = 16;
                        RecipeInfo.OutputEvents = 32;
                        // Only 9210 and 9220 set ProgrammerType; the other models keep whatever
                        // type was set before, CARBON by default.
                        ProgrammerType = BrasaTec.Recipe.SPPType.NITRIDER;
                        break;
                    case 9215:
                        RecipeInfo = new StepRecipeModel(_model, BrasaTecRecipeType.SPP2);
                        RecipeInfo.Instruments = 32;
                        RecipeInfo.InternalLoops = 3;
                        break;
                    case 9220:
                        RecipeInfo = new StepRecipeModel(_model, BrasaTecRecipeType.Vacuum);
                        RecipeInfo.Instruments = 25;
                        RecipeInfo.InternalLoops = 3;
                        RecipeInfo.InputEvents = 32;
                        RecipeInfo.OutputEvents = 48;
                        ProgrammerType = BrasaTec.Recipe.SPPType.VACUUM;
                        break;
                    default:
                        RecipeInfo = new StepRecipeModel(_model, BrasaTecRecipeType.SPP);
                        RecipeInfo.Instruments = 25;
                        // An unlisted model falls back to a plain SPP layout with 25 instruments
                        // and 3 internal loops.
                        RecipeInfo.InternalLoops = 3;
                        break;
                }
            }
        }

        /// \brief Programmer Type
        ///
        /// Sets to what type of sequential programmer
        /// this recipe is for.
        ///
        public BrasaTec.Recipe.SPPType ProgrammerType
        {
            get
            {
                return _sppType;
            }
            set
            {
                _sppType = value;
            }
        }

        /// \brief RecipeInfo
        /// 
        /// Current Recipe Info object.
        /// See also: BriveNix.BrasaTecRecipe.StepRecipeModel.cs
        ///
        public StepRecipeModel RecipeInfo
        {
            get
            {
                return _srm;
            }
            set
            {
                _srm = value;
            }
        }

        /// \brief LoadNoOp
        ///
        /// Generates a NoOp recipe.
        ///
        public void LoadNoOp()
        {
            // NoOpRecipe is built from the current RecipeInfo, so its length follows the model's
            // step count.
            RecipeData = NoOpRecipe;
            SetChecksum();
        }

        /// \brief InsertNoOp(int step)
        ///
        /// Inserts a NoOp at a given step.
        /// Removes the top instruction to keep the length of the recipe constant.
        ///
        public bool InsertNoOp(int step)
        {
            if (ValidStepNumber(step))
            {
                if (RecipeDataOK)
                {
                    if (RecipeInfo.Opcodes.ContainsKey("NO-OP"))
                    {
                        // InsertStep shifts the steps up and drops the highest-numbered step, so
                        // the recipe keeps the same length.
                        InsertStep(step, MakeNoOp());
                        SetChecksum();
                        return true;
                    }
                }
            }
            return false;
        }

        /// \brief NoOpRecipe
        ///
        /// NoOp Recipe, with zero fill, and proper checksum.
        ///
        public List<short> NoOpRecipe
        {
            get
            {
                List<short> ret = new List<short>();
                // This fills the four header words; step data starts at index 4.
                for(int i=0;i<4;i++) ret.Add(0);
                for (int i = 0; i < RecipeInfo.Steps; i++)
                {
                    AddNoOp(ref ret);
                }
                // Checksum reads the current RecipeData to pass RecipeDataOK, not this list, so on
                // the first load, while RecipeData is still null, it returns -1.
                ret[3] = Checksum(ret);
                return ret;
            }
        }

        /// \brief ShowStep
        ///
        /// Shows step instructions broken down into their respective components.
        /// If returns false, then retrieval failed.
        ///
        public bool ShowStep(int step,
            ref string Opcode,
            ref string OpcodeDescription,
            ref string Atmosphere,
            ref string Temperature,
            ref string Option)
        {
            OpcodeDescription = "";
            Atmosphere = "";
            Temperature = "";
            Option = "";
            if (ValidStepNumber(step) && RecipeDataOK)
            {
                List<short> instruction = new List<short>();
                // A step occupies four consecutive words starting at step*4; for step 3 that is
                // indices 12 to 15.
                for (int i = step * 4; i < step * 4 + 4; i++) instruction.Add(RecipeData[i]);
                return RecipeInfo.ShowStep(instruction, ref Opcode, ref OpcodeDescription, ref Atmosphere, ref Temperature, ref Option);
            }
            else return false;
        }

        /// \brief ActiveAlphabeticalOpcodes
        ///
        /// List of active opcodes, by name, alphabetically.
        ///
        public List<string> ActiveAlphabeticalOpcodes
        {
            get
            {
                List<string> keys = new List<string>();
                List<string> ret = new List<string>(RecipeInfo.Opcodes.Keys);
                ret.Sort();
                foreach (string s in ret)
                {
                    if (RecipeInfo.Opcodes[s].Active) keys.Add(s);
                }
                return keys;  
            }

        }
        /// \brief EnableAlloOpcodes
        ///
        /// Set all opcodes to active.
        ///
        public void EnableAllOpcodes()
        {
            List<string> keys = new List<string>(RecipeInfo.Opcodes.Keys);
            foreach (string s in keys)
            {
                RecipeInfo.Opcodes[s].Active = true;
            }
        }

        /// \brief DisableOpcode
        ///
        /// Disable a single Opcode by value.
        ///
        public void DisableOpcode(short OpcodeValue)
        {
            // An unknown value throws from the dictionary indexer unless OpcodeByValue maps it to
            // an existing key.
            RecipeInfo.Opcodes[RecipeInfo.OpcodeByValue(OpcodeValue)].Active=false;
        }

        /// \brief ActiveNumericOpcodes
        ///
        /// List of opcodes, by name, in numeric order.
        ///
        public List<string> ActiveNumericOpcodes
        {
            get
            {
                List<string> ret = new List<string>();
                List<short> numeric = new List<short>();
                List<string> keys = new List<string>(RecipeInfo.Opcodes.Keys);
                foreach (string key in keys)
                {
                    if (RecipeInfo.Opcodes[key].Active)
                    {
                        // If two active opcodes share a value, OpcodeByValue below returns one
                        // name twice.
                        numeric.Add(RecipeInfo.Opcodes[key].OpcodeValue);
                    }
                }
                numeric.Sort();
                foreach (short value in numeric) {
                    ret.Add(RecipeInfo.OpcodeByValue(value));
                }
                return ret;
            }
        }
        
        /// \brief SetChecksum
        ///
        /// Autoset the chedksum by private utility method.
        ///
        public void SetChecksum()
        {
            // Word 2 packs the recipe type into the high byte and the programmer type into the low
            // byte; type 2 with programmer 1 gives 2*256+1 = 513.
            RecipeData[2] = Convert.ToInt16(Convert.ToInt16(RecipeInfo.Type) * 256 + Convert.ToInt16(ProgrammerType));
            if (RecipeDataOK)
            {
                // The checksum is written last, after word 2, but word 2 is not part of the sum,
                // since summing starts at step 1 (index 4).
                RecipeData[3] = Checksum(RecipeData);
            }
        }
        
        /// \brief Checksum(short[] recipe)
        ///
        /// Checksum calculator - given current model, given param recipe.
        ///
        public short Checksum(short[] recipe)
        {
            List<short> recipe_list = new List<short>();
            // The whole array is copied from index 0, header included; steps that run past its end
            // are skipped by the length check in the list overload.
            for (int instruction = 0; instruction < recipe.Length; instruction++)
            {
                recipe_list.Add(recipe[instruction]);
            }
            return Checksum(recipe_list);
        }

        /// \brief Checksum(List<short> recipe)
        ///
        /// Checksum calculator - given current model, given param recipe.
        ///
        public short Checksum(List<short> recipe)
        {
            // The guard tests the object's RecipeData, not the argument, so a valid list still
            // yields -1 while RecipeData is unusable.
            if (RecipeDataOK)
            {
                long checksum = 0;
                for (int step = 1; step <= RecipeInfo.Steps; step++)
                {
                    // A step that runs past the end of the list is skipped rather than throwing.
                    if (step * 4 + 3 < recipe.Count)
                    {
                        checksum = checksum + recipe[step * 4];
                        checksum = checksum + recipe[step * 4 + 1];
                        checksum = checksum + recipe[step * 4 + 2];
                        checksum = checksum + recipe[step * 4 + 3];
                    }
                }
                checksum = checksum & 0xFFFF; //Ensure checksum is not more than 16 bits
                // With a 16-bit sum of 40000 this gives 40000-65536 = -25536, the same bits read
                // as a signed short.
                if (checksum > 32767) checksum = checksum - 65536; //Convert to 16 bit twos complement.
                return (short)checksum;
            }
            else return -1;

        }

        /// \brief StepData(int step)
        ///
        /// Pulls the 4 bytes from a step number.
        /// Returns a NoOp step if it fails.
        ///
        public List<short> StepData(int step)
        {
            List<short> step_data = new List<short>();
            if (ValidStepNumber(step) && RecipeDataOK)
            {
                for (int i = 0; i < 4; i++) step_data.Add(RecipeData[step * 4 + i]);
                return step_data;
            }
            else
            {
                // Invalid input gives a no-op step rather than an empty list, so callers always
                // get four words.
                AddNoOp(ref step_data);
                return step_data;
            }
        }

        /// \brief InsertStep(int TargetStep, List<short> NewData)
        ///
        /// Insert a 4-byte step data set at the specified 
        /// step. The top step (highest number) is removed if
        /// insertion is successful. This keeps the recipe length
        /// constant.
        ///
        public bool InsertStep(int TargetStep, List<short> NewData)
        {
            bool success=true;
            if (ValidStepNumber(TargetStep) && RecipeDataOK)
            {
                if (NewData.Count == 4)
                {
                    // The copy runs from the top down so that each step is moved before it is
                    // overwritten; the old top step falls off the end.
                    for(int i=RecipeInfo.Steps-1;i>=TargetStep;i--){
                        if(success){
                            success=success&&CopyStep(i+1,StepData(i));
                        }
                        else {
                            return false;
                        }
                    }
                    if(success) return CopyStep(TargetStep, NewData);
                }
            }
            return false;
        }

        /// \brief CopyStep(int TargetStep, List<short> NewData)
        ///
        /// Copy data to a given step.
        /// Returns false on failure.
        ///
        public bool CopyStep(int TargetStep, List<short> NewData)
        {
            if (ValidStepNumber(TargetStep) && RecipeDataOK)
            {
                if (NewData.Count == 4)
                {
                    for(int i=0;i<4;i++){
                        RecipeData[TargetStep *4 + i] = NewData[i];
                    }
                    return true;
                }
            }
            return false;
        }

        /// \brief DeleteStep(int TargetStep)
        ///
        /// Deletes a step and fills last with NoOp
        ///
        public bool DeleteStep(int TargetStep)
        {
            if (ValidStepNumber(TargetStep) && RecipeDataOK)
            {
                for (int i = TargetStep; i < RecipeInfo.Steps; i++)
                {
                    // StepData(Steps+1) is out of range and returns a no-op, so the last slot
                    // becomes a no-op.
                    CopyStep(i, StepData(i + 1));
                }
                InsertNoOp(RecipeInfo.Steps);
                return true;
            }
            return false;
        }
        
        /// \brief ValidStepNumber
        ///
        /// Is it a Valid step number for the current recipe. Reports False
        /// if step number is outside of the range for current recipe.
        ///
        public bool ValidStepNumber(int step)
        {
            // Step 0 is the header and is never a valid step.
            if (step > 0 && step <= RecipeInfo.Steps) return true;
            else return false;
        }

        /// \brief IsNoOp
        ///
        /// Test to see if the Opcode is a NoOp.
        ///
        public bool IsNoOp(short TestOpcode)
        {
            bool ret = true;
            if (RecipeInfo.OpcodeByValue(TestOpcode) != "NO-OP") return false;
            else return ret;
        }

        /// \brief LastStepNoOp
        ///
        /// Test to see if last step is a NoOp.
        ///
        public bool LastStepNoop
        {
            get
            {
                if (RecipeDataOK)
                {
                    // This tests for a raw 0 opcode, not the NO-OP opcode value; if RecipeData is
                    // unusable it reports true.
                    if (RecipeData[RecipeInfo.Steps * 4] != 0) return false;
                }
                return true;
            }
        }

        /// \brief Utility Methods
        ///

        /// \brief RecipeDataOK
        ///
        /// Retrieves RecipeData and ensures it is of a proper kind.
        ///
        private bool RecipeDataOK
        {
            get
            {
                // This requires the four header words plus four words for each step; 25 steps need
                // at least 104 entries.
                if (RecipeData != null && RecipeData.Count >= RecipeInfo.Steps * 4 + 4) return true;
                else return false;
            }
        }

        /// \brief AddNoOp
        ///
        /// Adds a NoOp to a 4-byte step Opcode set.
        ///
        private void AddNoOp(ref List<short> ret)
        {
            if (RecipeInfo.Opcodes.ContainsKey("NO-OP"))
            {
                ret.Add(RecipeInfo.Opcodes["NO-OP"].OpcodeValue);
                // These fixed words (-301, -1, 0) form the standard no-op step; RecipeData and
                // MakeNoOp use the same values.
                ret.Add(-301);
                ret.Add(-1);
                ret.Add(0);
            }
            else
            {
                 // When the model has no NO-OP opcode, a step of four zeros stands in.
                 for(int i=0;i<4;i++) ret.Add(0);
            }
        }

        /// \brief MakeNoOp
        ///
        /// Makes NoOp Opcode set.
        ///
        private List<short> MakeNoOp()
        {
            // Unlike AddNoOp, this throws KeyNotFoundException when the model has no NO-OP opcode.
            return new List<short>() { RecipeInfo.Opcodes["NO-OP"].OpcodeValue, -301, -1, 0 };
        }
        
    }
}
