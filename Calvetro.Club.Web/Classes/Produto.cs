/*
 * Defines a plain product record and its FluentValidation rules: a name of at most 20 characters,
 * a quantity, a value and a well-formed email, each with its own Portuguese message.
 */
using FluentValidation;

namespace Calvetro.Club.Web.Classes
{
    public class Produto
    {
        public int ProdutoId { get; set; }
        public string Nome { get; set; }
        public int Qtde { get; set; }
        public double Valor { get; set; }
        public string Email { get; set; }

        public Produto() { }

        public Produto(int id, string nome, int qtde, double valor, string email)
        {
            ProdutoId = id;
            Nome = nome;
            Qtde = qtde;
            Valor = valor;
            Email = email;
        }
    }

    public class ProdutoValidator : AbstractValidator<Produto>
    {
        public ProdutoValidator()
        {
            // The name is checked for emptiness first, then length, so a 21-character name fails
            // only the length message.
            RuleFor(x => x.Nome).NotEmpty().WithMessage("Preencha o campo nome do produto")
                .MaximumLength(20).WithMessage("O nome do produto não pode ser maior que 20 caracteres");

            // NotEmpty on an int fails on the type's default, so a quantity of 0 is reported as
            // not filled in.
            RuleFor(x => x.Qtde).NotEmpty().WithMessage("Preencha o campo quantidade");

            // Likewise a value of 0.0 counts as empty for the double.
            RuleFor(x => x.Valor).NotEmpty().WithMessage("Preencha o campo valor");

            RuleFor(x => x.Email).NotEmpty().WithMessage("Preencha o campo email")
                .EmailAddress().WithMessage("Endereço de email inválido");
        }
    }
}
