// CardMaterialEnum: the card-material code the DAL's card duplicate check names. The sources give no number for it;
// 8 is taken because it is none of the codes the code does give (1, 3, 4, 7, 49, 57).
namespace MELTERIA.Entity
{
    public enum CardMaterialEnum
    {
        集客通 = 8
    }
}
