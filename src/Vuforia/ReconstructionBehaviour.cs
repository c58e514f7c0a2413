/*
 * Empty subclass; all of its behaviour comes from ReconstructionAbstractBehaviour.
 */
namespace Vuforia
{
    public class ReconstructionBehaviour : ReconstructionAbstractBehaviour
    {

    }
}
