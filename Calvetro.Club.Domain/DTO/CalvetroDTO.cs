/*
 * Empty abstract root from which the id-based transfer types derive.
 */
namespace Calvetro.Club.Domain.DTO;

public abstract class CalvetroDTO
{
}
