namespace BriveNix.BrasaTecRecipe
{
    /// <summary>
    /// Opcode values that the step editor treats specially. SMART_VALVE is the set valve
    /// setpoint opcode (SET_VALVE, 38 in the SPP and SPP2 tables), whose option word carries the
    /// smart temperature and smart atmosphere bits 14 and 15.
    /// </summary>
    public enum StepOpcodeValueEnum
    {
        SMART_VALVE = 38
    }
}
